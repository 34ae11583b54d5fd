/*
 * Shows a detail board for another player given by GUID and name. SetData must run before
 * Show(true) so the data and the challenge-button flag are in place when the board is shown.
 */
using UnityEngine;

public class OtherDetailManager : UIBase
{
    private static OtherDetailManager m_Manager;

    public OtherDetailBroad m_detailBroad;

    public OtherDetailData m_detailData;

    /// <summary>
    /// 控制挑战按钮的显示,默认显示
    /// </summary>
    public bool m_TiaoZhanButActive = true;

    public static OtherDetailManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new OtherDetailManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "OtherDetailManager";
        m_SrcName = "OtherDetailBroad";

        m_detailData = new OtherDetailData();
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;

        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_detailBroad != null)
        {
            m_detailBroad.gameObject.SetActiveRecursively(isShow);
            // The board and its visibility go to ForbidOperate, and the challenge-button state is
            // applied on both show and hide.
            ForbidOperate.Get().ForbidOtherOperate(m_detailBroad.gameObject, isShow);
            m_detailBroad.SetTiaoZhanBtnActive(m_TiaoZhanButActive);
        }
    }

    /// <summary>
    /// Callers that omit the flag reset it to true, so a hidden button does not carry over to the
    /// next SetData.
    /// </summary>
    public void SetData(long guid, string fname, bool TiaoZhanButActive = true)
    {
        m_detailData.otherguid = guid;
        m_detailData.othername = fname;
        m_TiaoZhanButActive = TiaoZhanButActive;
    }
}
