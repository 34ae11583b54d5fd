/*
 * Opens and closes a board through a lazily created singleton. The board asset loads on the first
 * Show call, and each time the board opens it is placed back at the parent's origin.
 */
using UnityEngine;

public class BagualuManager : UIBase
{
    public BagualuBroad mbd;
    private GameObject bagObj;
    private static BagualuManager m_Manager = null;

    public static BagualuManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new BagualuManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "BagualuManager";
        m_SrcName = "BagualuBroad";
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

    /// <summary>
    /// Before the board exists, the toggle opens it. After that, it always hands closing to the
    /// board's exit method.
    /// </summary>
    public override void Show()
    {
        if (mbd == null)
        {
            Show(true);
            return;
        }

        mbd.exit();
    }

}
