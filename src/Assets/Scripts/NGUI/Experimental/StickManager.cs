/*
 * Shows the stick board and moves it under a touch in the left half of the screen, converting the
 * touch through the UI camera; without such a touch the board is placed at the origin. The board
 * asset is requested once, on the first Show.
 */
using UnityEngine;
public class StickManager : UIBase
{
    private static StickManager m_Manager = null;
    public StickBroad m_stickBroad;
    public bool stickbtnup;

    /// <summary>
    /// Unlike Init, Get sets nothing up, so m_SrcName stays unset until Init runs; Init must run
    /// before the first Show.
    /// </summary>
    public static StickManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new StickManager();
        }

        return m_Manager;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        m_Name = "StickManager";
        m_SrcName = "StickBroad";
    }

    /// <summary>
    /// 界面show
    /// </summary>
    /// <param name="isShow"></param>
    public override void Show(bool isShow)
    {
        //发送加载消息
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;

            EUI.Get().Load(m_SrcName);
        }

        if (m_stickBroad != null)
        {
            // The scale is reset to zero on every call; nothing in this method sets it back.
            m_stickBroad.transform.localScale = Vector3.zero;
            m_stickBroad.gameObject.SetActiveRecursively(isShow);
            Vector3 pos = Vector3.zero;
            // A touchid of -1 means no touch, and the index is checked against Input.touchCount
            // before GetTouch; Screen.width / 2 is integer division.
            if (m_stickBroad.touchid != -1 && m_stickBroad.touchid < Input.touchCount)
            {
                if (Input.GetTouch(m_stickBroad.touchid).position.x < Screen.width / 2)
                {
                    pos = GameUI.Get().m_UICamera.ScreenToWorldPoint(Input.GetTouch(m_stickBroad.touchid).position);
                }
            }
            // Only x and y come from the touch; the board keeps its own z.
            m_stickBroad.transform.position = new Vector3(pos.x, pos.y, m_stickBroad.transform.position.z);
        }
    }
}
