/*
 * Opens and closes a board through a lazily created singleton. The board asset loads on the first
 * Show call, and each time the board opens it is placed back at the origin.
 */
using UnityEngine;

public class BossTowerManager : UIBase
{
    private static BossTowerManager m_Manager = null;
    public BossTowerBroad mbd;
    private GameObject bagObj;
    public bool initCompent = false;
    public static BossTowerManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new BossTowerManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "BossTowerManager";
        m_SrcName = "BossTowerBroad";
    }
    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (mbd != null)
        {
            mbd.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                mbd.transform.localPosition = Vector3.zero;
            }
        }
    }
    public override void Show()
    {
        // Before the board exists, this still calls Show(false), which starts the asset load
        // without opening anything. Once the board exists, closing is handed to its exit method.
        if (mbd == null)
        {
            Show(false);
        }
        if (mbd != null)
        {
            mbd.exit();
        }
    }
}
