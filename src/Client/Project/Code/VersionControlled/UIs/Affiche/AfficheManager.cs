/*
 * Runs a singleton manager for the announcement board: text is put in a list ordered by priority,
 * and the board is shown when that list has something to play. AfficheQueue builds an AfficheAttr
 * and places it in m_affData.m_affAttrList after every entry of equal or higher priority. Update
 * checks on a timer while nothing is playing and calls Show(true) if the first entry still has a
 * positive count. Show requests the board resource only once. Once the board exists, Show switches
 * it on or off and starts playback through PlayAffiche.
 */
using UnityEngine;

public class AfficheManager : UIBase
{
    static AfficheManager m_Manager;
    public AfficheBroad m_affBroad;
    public AfficheData m_affData;

    public ETimer m_eTimer = new ETimer();
    /// <summary>
    /// Seconds passed to m_eTimer.TimePass in Update, so it sets how often the queue is checked
    /// while idle.
    /// </summary>
    public float interval;
    
    public static AfficheManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new AfficheManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "AfficheManager";
        m_SrcName = "AfficheBroad";

        m_affData = new AfficheData();
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_affBroad != null)
        {
            m_affBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_affBroad.PlayAffiche();
            }
        }
    }

    public override void Update()
    {
        // Only checks while m_bPlay is false, so a running playback is never restarted by this
        // poll.
        if (!m_affData.m_bPlay && m_eTimer.TimePass(interval))
        {
            if (m_affData.m_affAttrList.Count > 0 && m_affData.m_affAttrList[0].count > 0)
            {
                Show(true);
            }
        }
    }

    /// <summary>
    /// Scans from the tail for the last entry whose priority is equal or higher and inserts just
    /// after it, so equal priorities keep their arrival order. With priorities [5,3,1] and a new 3:
    /// index 2 fails (1 &lt; 3), index 1 passes, and the result is [5,3,3,1].
    /// </summary>
    void AfficheQueue(AfficheAttr affattr)
    {
        for (int i = m_affData.m_affAttrList.Count - 1; i >= 0; i-- )
        {
            if (m_affData.m_affAttrList[i].priority >= affattr.priority)
            {
                m_affData.m_affAttrList.Insert(i + 1, affattr);
                return;
            }
        }
        // Reached when the new priority beats every entry. It is inserted at index 1 rather than
        // 0, so the current head stays first. For [5,3] and a new 9 the result is [5,9,3].
        if (m_affData.m_affAttrList.Count > 0)
        {
            m_affData.m_affAttrList.Insert(1, affattr);
        }
        else
        {
            m_affData.m_affAttrList.Add(affattr);
        }
    }
    
    /// <summary>
    /// 加入已组成好string的传闻
    /// </summary>
    public void AfficheQueue(string text, int affpri)
    {
        AfficheAttr affattr = new AfficheAttr();
        affattr.text = text;
        affattr.priority = affpri;
        AfficheQueue(affattr);
    }

    public void AfficheQueue(string text)
    {
        AfficheQueue(text, 0);
    }

    public void NewAffiche(int dictionaryid, int priority, string para1, byte type2, int para2, byte type3, int para3)
    {
        string afftext = GameUI.Get().GetDicText(dictionaryid);
        // Only this dictionary text is formatted. It fills two placeholders with para1 and the
        // name of the item looked up from para2, each wrapped in the [ffff00]…[-] colour tag.
        if (dictionaryid == 40001)//传闻背包已满
        {
            Item tp = Item.GetItem(para2,0);
            afftext = string.Format(afftext, "[ffff00]" + para1 + "[-]", "[ffff00]" + tp.attribute_normal.name + "[-]");
        }

        AfficheQueue(afftext, priority);
    }
}
