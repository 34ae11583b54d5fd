/*
 * Owns the row of Partner heads. Awake collects item0 to item3 and clones item3 as item4 at x 320,
 * giving five slots. Show(true) hands LoadPartnerArrange to a LoadCommond. That method returns
 * false while the arrangement list is empty or the helper is still awaited, and otherwise runs
 * SetPartners, which clears every head and fills slots in order. The heads read and clear
 * m_bCDing, and SetDied and SetRelive change the died state of the head matching a guid.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartnerHeadsBoard : MonoBehaviour
{
    public bool m_bCDing;

    //for display 
    public List<Partner> m_List = new List<Partner>();
    UILabel m_lblTishi;
    UIPanel[] m_Panels;

    // Use this for initialization
    void Awake()
    {
        m_lblTishi = transform.FindChild("Label(tishi)").GetComponent<UILabel>();

        for (int i = 0; i < 4; ++i)
        {
            Partner item = transform.FindChild("item" + i).GetComponent<Partner>();
            m_List.Add(item);

            //帮助侠士
            if (i == 3)
            {
                // The clone shares item3's parent and is added after it, so the list order is
                // item0 to item3, then item4.
                GameObject guo = Instantiate(item.gameObject) as GameObject;
                guo.name = "item4";
                guo.transform.parent = item.transform.parent;
                guo.transform.localPosition = new Vector3(320, 0, 0);
                m_List.Add(guo.GetComponent<Partner>());

                
            }
        }
        // The broadcast runs after cloning, so item4 also receives SetLabel with the game font.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);

        // This fixed set of child panels, including the clone's, is collected once and toggled by
        // EnablePanel.
        m_Panels = transform.GetComponentsInChildren<UIPanel>();
        EnablePanel(false);//解决闪屏问题
    }
    void Start()
    {
        m_lblTishi.SetLabelSize((float)28);
        m_lblTishi.text = GameUI.Get().GetDicText(10610);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 发动召唤
    /// </summary>
    public void DoSummon()
    {
        foreach (Partner item in m_List)
        {
            item.BeginCD();
        }
    }

    /// <summary>
    /// 冻结状态释放时重置队伍信息
    /// </summary>
    public void Reset()
    {
        foreach (Partner item in m_List)
        {
            item.Clear();
        }

        SetPartners();
    }

    /// <summary>
    /// 设置武将头像
    /// </summary>
    public void Show(bool isShow, BP_MAP_TYPE type)
    {
        if (isShow)
        {
            //加载队伍排列
            this.gameObject.transform.localScale = Vector3.one;
            // Heads are filled only when the loader reports true.
            new LoadCommond(LoadPartnerArrange);

            // A fresh display starts with no cooldown running.
            m_bCDing = false;

            // The hint label is shown only on battleground maps.
            m_lblTishi.alpha = (type == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ? 1 : 0);
        }
        else
        {
            this.gameObject.transform.localScale = Vector3.zero;
            EnablePanel(false);
        }
    }

    public void SetDied(long partnerGuid)
    {
        foreach (Partner item in m_List)
        {
            if (item.m_PartGUID == partnerGuid)
            {
                item.m_isDied = true;
                // Only the first head whose guid matches is changed.
                break;
            }
        }
    }

    public void SetRelive(long partnerGuid)
    {
        foreach (Partner item in m_List)
        {
            if (item.m_PartGUID == partnerGuid)
            {
                item.m_isDied = false;
                break;
            }
        }
    }

    bool LoadPartnerArrange()
    {
        if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList.Count == 0)//队伍为空
        {
            return false;
        }
        //本身协助侠士Attribute属性等未加载可能
        else if (HelpfulPartnerManager.Get().WaitForHelpfulPartner())
        {
            return false;
        }

        SetPartners();
        return true;
    }

    void SetPartners()
    {
        List<int> partnerIDs = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList; ;
        int curIndex = 0;
        for (int i = 0; i < m_List.Count; ++i)
        {
            m_List[i].Clear();

        }
        //设置主将
        for (int i = 0; i < partnerIDs.Count; ++i)
        {
            // Zero ids are skipped and heads pack from slot 0, so [5,0,7] puts 5 in item0 and 7 in
            // item1, and the helper then goes to item2.
            if (partnerIDs[i] != 0)
            {
                m_List[curIndex].SetData(partnerIDs[i], false);

                curIndex++;

            }
        }


        //设置助战侠士
        if (HelpfulPartnerManager.Get().HasHelpfulPartner())
        {
            m_List[curIndex].SetData(HelpfulPartnerManager.Get().m_Data.m_curPartnerId, true);

            curIndex++;
        }
        
        //出现闪屏
        if (curIndex > 0)
        {
            // Panels come on only when at least one head was filled.
            EnablePanel(true);
        }
    }

    void EnablePanel(bool enabled)
    {
        foreach (UIPanel panel in m_Panels)
        {
            panel.enabled = enabled;
        }
    }
}
