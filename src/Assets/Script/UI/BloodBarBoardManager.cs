/*
 * Loads one board of bar templates, one template per bar type, and hides all of them once loading
 * finishes. CreateBloodBar then clones the template for the requested type into a new BloodBar and
 * parents it under the board. Until the board has loaded, no bars can be made.
 */
using UnityEngine;

public class BloodBarBoardManager : UIBase
{
    public enum BloodBarType { NORMAL, LARGE ,BLUE, VIP, NPC};
    private static BloodBarBoardManager m_Manager = null;
    public BloodBarBoard m_Board;

    public static BloodBarBoardManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new BloodBarBoardManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "BloodBarBoardManager";
        m_SrcName = "BloodBarBoard";
    }

    public override void Show()
    {
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            // The board is loaded only once. LazyShow runs as the load callback, with the
            // callback's flag ignored.
            EUI.Get().Load(m_SrcName, LazyShow, true);
        }
    }
    void LazyShow(bool isShow)
    {
        // Hides the templates themselves, so only their clones ever appear on screen.
        m_Board.m_Blue.gameObject.SetActiveRecursively(false);
        m_Board.m_Large.gameObject.SetActiveRecursively(false);
        m_Board.m_Normal.gameObject.SetActiveRecursively(false);
        m_Board.m_Vip.gameObject.SetActiveRecursively(false);
        m_Board.m_Npc.gameObject.SetActiveRecursively(false);
    }

    public BloodBar CreateBloodBar(BloodBarType type)
    {
        if (m_Board == null)
        {
            // Returns null until the board has loaded, so callers have to allow for that.
            return null;
        }
        BloodBar rt = null;
        switch (type)
        {
            case BloodBarType.NORMAL:
                rt = new BloodBar(m_Board.m_Normal);
                break;
            case BloodBarType.LARGE:
                rt = new BloodBar(m_Board.m_Large);
                break;
            case BloodBarType.BLUE:
                rt = new BloodBar(m_Board.m_Blue);
                break;
            case BloodBarType.VIP:
                rt = new BloodBar(m_Board.m_Vip);
                break;
            case BloodBarType.NPC:
                rt = new BloodBar(m_Board.m_Npc);
                break;
        }
        rt.type = type;
        // Re-parenting through the parent setter also resets the clone's scale and position under
        // the board.
        rt.parent = m_Board.transform;
        rt.UIName.SetLabel(GameUI.Get().m_MyFont);
        rt.UIName.SetLabelSize(22);
        return rt;
    }
}
