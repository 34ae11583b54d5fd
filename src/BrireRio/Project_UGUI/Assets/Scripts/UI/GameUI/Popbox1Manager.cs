/*
 * Shows a popup board filled from a Deploy and placed at a fixed local position; Show(deploy)
 * stores the Deploy first. It neither sets m_isOpen nor calls PrioritySet.
 */
using UnityEngine;

public class Popbox1Manager : UIBase
{
    private static Popbox1Manager m_Manager;
    public Popbox1Broad m_broad;
    private Deploy m_dep;
    /// <summary>
    /// This local position is applied each time the popup opens.
    /// </summary>
    private Vector3 pos = new Vector3(0, 0, -200);

    public static Popbox1Manager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new Popbox1Manager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "Popbox1Manager";
        m_SrcName = "Popbox1Broad";
    }

    public override void Show(bool isShow)
    {
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load("Popbox1Broad");
        }

        if (m_broad != null)
        {
            m_broad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                // The stored Deploy is applied on each show, and a hide passes false to the
                // board's ForbidOtherOperate.
                m_broad.Sets(m_dep);
                m_broad.transform.localPosition = pos;
            }
            else
            {
                m_broad.ForbidOtherOperate(false);
            }
        }
    }

    public void Show(Deploy deploy, bool isShow = true)
    {
        m_dep = deploy;
        Show(isShow);
    }
}
