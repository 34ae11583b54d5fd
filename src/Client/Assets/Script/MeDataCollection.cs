/*
 * Holds the local player's own data: generals and their arrangement, troops, friends, tasks,
 * skills, shortcuts, mounts, trial guard progress and mail. Small helpers report on arranged
 * generals and pick the strongest one. Init and InitItemList fill fixed-size slot lists so that
 * later code can index them directly. SetGoalLevel reads the zhuiqiu table to set the next target
 * level and the current stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;

#region 玩家自身数据类
public class MeDataCollection
{
    public int m_iTroopsCnt = 0;                                //代号：军团总数
    public int m_iArrangeTroopsCnt = 0;                         //代号：当前已布阵军团个数
    public List<Int32> m_TroopsList = new List<Int32>();        //代号：全部军团队列
    public int[,] m_iSoldiersID = new int[6, 3];                //代号：军团中士兵的ID与序列的对应，toIni中no_xuliehao+zhongzu+shuliang索引
    public int m_iNewComerFlag = 0;                             //代号：新手指引 Bit31:特殊新手引导   bit0-bit29:完成标记

    public Dictionary<Int32, DataGeneral> m_GeneralDic = new Dictionary<int, DataGeneral>();		    // All general id in this is the unique id form DB.
    public Dictionary<Int32, DataGeneral> m_GeneralSoulDic = new Dictionary<int, DataGeneral>();        // 武将的特殊武魂的数据,武将死亡后，位置武将武将系统的位置（dataid）
    /// <summary>
    /// Ids of arranged generals; 0 marks an empty slot. IsArrange and ArrangePartnerCnt count only
    /// nonzero ids.
    /// </summary>
    public List<Int32> m_GeneralArrangeList = new List<Int32>();

    public byte m_IsFirstDispatch = 1;  // 1: the first arrayge. 0: not the first arrayge
    public string m_sKilledByWho = string.Empty;

    public short m_i2YuanCount = 0;

    public List<FrdBlkInfo> m_friendList = new List<FrdBlkInfo>();		//firends list from server
    public List<FrdBlkInfo> m_blackList = new List<FrdBlkInfo>();

    public ContinuousLoginData     coutinuousLoginData = null;

    public bool                    loginReward = false;           //view whether has login reward

    public List<TaskStruct> m_yijieTaskList = new List<TaskStruct>();   //一阶任务
    public List<TaskStruct> m_kejieTaskList = new List<TaskStruct>();   //可接任务

    public List<SkillAttr> m_skillList = new List<SkillAttr>();			//技能信息
    public Dictionary<int, SkillAttr> m_dicSelectedLianjiList = new Dictionary<int, SkillAttr>();//技能选择搓技能列表【index，技能属性】
    public Dictionary<int, ShortcutData> m_dicShortcutList = new Dictionary<int, ShortcutData>();

    public List<LoopTaskAttr> m_loopTaskList = new List<LoopTaskAttr>(); //推送的环任务列表
    public List<SkyTaskAttr> m_skyTaskList = new List<SkyTaskAttr>();    //推送的天命任务列表

    public bool m_bInensifyNeedRefresh = false;

    public List<RideData> m_RideList = new List<RideData>();			//胯下的列表

    public int m_danGuardTimes = 0;                     //试炼守卫领奖次数
    public int m_danGuardBestStage = 0;                 //试炼守卫历史最好纪录
    public int m_danGuardHistoryBestStage = 0;          //试炼守卫最好纪录历史记录值
    public enumDanStageState m_danStageState;        //试炼守卫阶段状态
    public enumDanGuardState m_danGuardState;       //试炼守卫状态

    public int m_GoalLevel = 0;                         //下一个战力目标等级
    public int m_CurLevel = 0;                          //当前点亮的阶段

    public List<MailItem> m_MailList = new List<MailItem>(); //邮件列表

    /// <summary>
    /// 是否已经布阵了武将（或有助战伙伴）
    /// </summary>
    public bool IsArrange()
    {
        // Returns true on the first nonzero id. Failing that, a helpful partner alone also counts
        // as arranged.
        foreach (int id in m_GeneralArrangeList)
        {
            if (id != 0)
                return true;
        }
        if (HelpfulPartnerManager.Get().HasHelpfulPartner())
            return true;
        return false;
    }

    /// <summary>
    /// returns the count of arraged partner
    /// </summary>
    public int ArrangePartnerCnt
    {
        // Counts only nonzero ids. Unlike IsArrange, helpful partners are not included.
        get
        {
            int cnt = 0;
            foreach (int id in m_GeneralArrangeList)
            {
                if (id != 0)
                    cnt++;
            }
            return cnt;
        }
    }
    /// <summary>
    /// returns the count of jia partner
    /// </summary>
    public int JiaPartnerCnt
    {
        // Counts generals whose m_iPinJie is exactly 4.
        get
        {
            int cnt = 0;
            foreach(int id in m_GeneralDic.Keys)
            {
                if (m_GeneralDic[id].m_iPinJie == 4)
                    cnt++;
            }
            return cnt;
        }
    }

    /// <summary>
    /// Get partener with highest power
    /// </summary>
    /// <returns></returns>
    public DataGeneral GetBestPartner()
    {
        // Sorts a copy, so m_GeneralDic is left untouched. Returns null when there are no
        // generals.
        List<DataGeneral> listPartner = new List<DataGeneral>();
        foreach (int id in m_GeneralDic.Keys)
        {
            listPartner.Add(m_GeneralDic[id]);
        }
        listPartner.Sort(GenSort);
        if (listPartner.Count > 0)
            return listPartner[0];
        return null;
    }
    /// <summary>
    /// Orders by attack power, descending, then by m_iPinJie, then by level. For example, two
    /// generals with power 500 and m_iPinJie 3 and 4 place the one with 4 first. Only a tie on all
    /// three returns 0, and List.Sort does not keep the input order of such ties.
    /// </summary>
    private int GenSort(DataGeneral x, DataGeneral y)
    {
        if (x.m_iAttackPower > y.m_iAttackPower)
            return -1;
        else if (x.m_iAttackPower < y.m_iAttackPower)
            return 1;
        if(x.m_iPinJie > y.m_iPinJie)
            return -1;
        else if (x.m_iPinJie < y.m_iPinJie)
            return 1;
        if(x.m_i16CurLevel > y.m_i16CurLevel)
            return -1;
        else if (x.m_i16CurLevel < y.m_i16CurLevel)
            return 1;
        return 0;
    }
    public void Init()
    {
        // Creates shortcut slots 0 to 2. Dictionary.Add throws if Init runs a second time on the
        // same object.
        for (int index = 0; index < 3; index++)
        {
            ShortcutData sData = new ShortcutData();
            sData.m_slotPos = index;
            m_dicShortcutList.Add(index, sData);
        }
        // ShortcutManager gets this same dictionary object, so changes made through either are
        // seen by both.
        ShortcutManager.Get().m_dicShortcutList = this.m_dicShortcutList;
        // Each call appends four loop task and three sky task placeholders.
        m_loopTaskList.Add(new LoopTaskAttr());
        m_loopTaskList.Add(new LoopTaskAttr());
        m_loopTaskList.Add(new LoopTaskAttr());
        m_loopTaskList.Add(new LoopTaskAttr());
        m_skyTaskList.Add(new SkyTaskAttr());
        m_skyTaskList.Add(new SkyTaskAttr());
        m_skyTaskList.Add(new SkyTaskAttr());
    }

    public void InitItemList(List<System.Collections.ArrayList> m_ItemList)
    {
        // Appends 16 empty lists at positions 0 to 15, one per container type. The caller's list
        // must start empty for the positions to match the types.
        System.Collections.ArrayList list = new System.Collections.ArrayList();
        m_ItemList.Add(list);
        System.Collections.ArrayList list1 = new System.Collections.ArrayList();
        m_ItemList.Add(list1);
        System.Collections.ArrayList list2 = new System.Collections.ArrayList();
        m_ItemList.Add(list2);
        System.Collections.ArrayList list3 = new System.Collections.ArrayList();
        m_ItemList.Add(list3);
        System.Collections.ArrayList list4 = new System.Collections.ArrayList();
        m_ItemList.Add(list4);
        System.Collections.ArrayList list5 = new System.Collections.ArrayList();
        m_ItemList.Add(list5);
        System.Collections.ArrayList list6 = new System.Collections.ArrayList();
        m_ItemList.Add(list6);
        System.Collections.ArrayList list7 = new System.Collections.ArrayList();
        m_ItemList.Add(list7);
        System.Collections.ArrayList list8 = new System.Collections.ArrayList();
        m_ItemList.Add(list8);
        System.Collections.ArrayList list9 = new System.Collections.ArrayList();
        m_ItemList.Add(list9);
        System.Collections.ArrayList list10 = new System.Collections.ArrayList();
        m_ItemList.Add(list10);
        System.Collections.ArrayList list11 = new System.Collections.ArrayList();
        m_ItemList.Add(list11);
        System.Collections.ArrayList list12 = new System.Collections.ArrayList();
        m_ItemList.Add(list12);
        // eCONTAINER_TYPE: the furnace's pills (13), the boss tower (14), the wish pool (15)
        System.Collections.ArrayList list13 = new System.Collections.ArrayList();
        m_ItemList.Add(list13);
        System.Collections.ArrayList list14 = new System.Collections.ArrayList();
        m_ItemList.Add(list14);
        System.Collections.ArrayList list15 = new System.Collections.ArrayList();
        m_ItemList.Add(list15);
    }

    /// <summary>
    /// 从装备策划表导入数据确定下一个目标
    /// </summary>
    public void SetGoalLevel()
    {
        Table table = TableManager.Get().GetTableFrom("zhuiqiu");
        int myLevel = GameMain.m_sGameMain.m_Me.GetLevel();
        string leveltemp;
        string zhanlitemp;
        // Rows are keyed "1" up to the row count and scanned in order. The first row whose level
        // is above the player's and whose tanchu value is positive sets m_GoalLevel and ends the
        // scan. For example, with rows 10, 20 and 30, the 20 row's tanchu at 0, and a player at
        // 25: goal 30, current 20. With an empty table, both fields keep their previous values.
        for (int i = 1; i <= table.GetIniCount(); i++)
        {
            // Convert.ToInt32 throws FormatException on non-numeric text.
            leveltemp = Convert.ToInt32(table.GetIniData(i.ToString(), "level")).ToString();
            zhanlitemp = Convert.ToInt32(table.GetIniData(i.ToString(), "tanchu")).ToString();
            if (myLevel < Convert.ToInt32(leveltemp) && Convert.ToInt32(zhanlitemp) > 0)
            {
                m_GoalLevel = Convert.ToInt32(leveltemp);
                break;
            }
            else
            {
                // Each row passed sets the goal to 1000, and the current stage to that row's level
                // if the player has reached it.
                m_GoalLevel = 1000;
                if (myLevel >= Convert.ToInt32(leveltemp))
                {
                    m_CurLevel = Convert.ToInt32(leveltemp);
                }
                // On the last row, a player above its level gets his own level. At level 35 with a
                // last row of 30, m_CurLevel becomes 35 and m_GoalLevel stays 1000.
                if (i == table.GetIniCount() && myLevel > Convert.ToInt32(leveltemp))
                {
                    m_CurLevel = myLevel;
                }
            }
        }
    }
}

#endregion
