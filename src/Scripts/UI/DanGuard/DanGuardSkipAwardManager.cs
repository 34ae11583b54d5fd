/*
 * Totals the experience, money and items gained by skipping dan guard stages up to
 * m_danGuardSkipLevel and hands them to the skip award board. The first Show requests the board
 * and loads the stage, cycle prize and prize multiplier tables. InitData runs on each Show(true)
 * once the board is present and reads those tables, so it depends on that earlier Show. Stage rows
 * run from the player's best stage plus one to the skip level, while cycle prize rows run from 1
 * and count only multiples of 5.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DanGuardSkipAwardManager : UIBase
{
    static private DanGuardSkipAwardManager m_Manager;
    public DanGuardSkipAwardBroad m_Broad;
    /// <summary>
    /// Index 0 holds the experience total and index 1 the money total.
    /// </summary>
    public int[] m_Award;
    /// <summary>
    /// Up to four merged item rewards; any entries that are not filled stay null.
    /// </summary>
    public Item[] m_AwardItem;

    Table m_stagePrizeTable;
    Table m_cyclePrizeTable;
    Table m_prizeTimesTable;

    public int m_danGuardSkipLevel;

    public DanGuardSkipAwardManager() { }

    static public DanGuardSkipAwardManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new DanGuardSkipAwardManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "DanGuardSkipAwardManager";
        m_SrcName = "DanGuardSkipAwardBroad";
        m_Award = new int[2];
        m_AwardItem = new Item[4];
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
            m_stagePrizeTable = TableManager.Get().GetTableFrom("stages");
            m_cyclePrizeTable = TableManager.Get().GetTableFrom("cycleprize");
            m_prizeTimesTable = TableManager.Get().GetTableFrom("prizetimes");

        }

        if (m_Broad != null)
        {
            m_Broad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                InitData();
                m_Broad.ShowScene();
            }
        }
    }

    public void InitData()
    {
        // Example: best stage 3 and skip level 10 count stage rows 4 to 10 and cycle rows 5 and
        // 10. If the best stage is at or above the skip level, the stage table adds nothing.
        int start = GameMain.m_sGameMain.m_Me.m_Data.m_danGuardBestStage + 1;
        int end = m_danGuardSkipLevel;

        m_Award[0] = GetExpAward(start, end, m_stagePrizeTable);
        m_Award[0] += GetExpAward(1, end, m_cyclePrizeTable);
        m_Award[1] = GetMoneyAward(start, end, m_stagePrizeTable);
        m_Award[1] += GetMoneyAward(1, end, m_cyclePrizeTable);
        // A fresh array each time, so items from an earlier calculation do not linger.
        m_AwardItem = new Item[4];
        GetItemAward(start, end);
    }

    public int GetExpAward(int start, int end, Table table)
    {
        int ret = 0;
        if (start <= end)
        {
            string key = GameMain.m_sGameMain.m_Me.GetLevel().ToString();
            for (int i = start; i <= end; i++)
            {
                // The table is compared by reference, so the multiple-of-5 filter applies only to
                // the cycle prize table.
                if (table == m_cyclePrizeTable && i % 5 != 0)
                {
                    continue;
                }
                // Each row's exp is scaled by the expTimes multiplier for the player's level and
                // rounded per row before summing; money below works the same way with moneyTimes.
                ret += Mathf.RoundToInt((float)(System.Convert.ToDouble(table.GetIniData(i.ToString(), "exp")) * System.Convert.ToInt32(m_prizeTimesTable.GetIniData(key, "expTimes"))));
            }
        }
        return ret;
    }
    public int GetMoneyAward(int start, int end, Table table)
    {
        int ret = 0;
        if (start <= end)
        {
            string key = GameMain.m_sGameMain.m_Me.GetLevel().ToString();
            for (int i = start; i <= end; i++)
            {
                if (table == m_cyclePrizeTable && i % 5 != 0)
                {
                    continue;
                }
                ret += Mathf.RoundToInt((float)(System.Convert.ToDouble(table.GetIniData(i.ToString(), "money")) * System.Convert.ToInt32(m_prizeTimesTable.GetIniData(key, "moneyTimes"))));
            }
        }
        return ret;
    }

    public void GetItemAwardHashTable(int start, int end, Table table, Hashtable itemHashTable)
    {
        if (start <= end)
        {
            string key = GameMain.m_sGameMain.m_Me.GetLevel().ToString();
            int finditemid = 0;
            Item mitem;
            for (int i = start; i <= end; i++)
            {
                if (table == m_cyclePrizeTable && i % 5 != 0)
                {
                    continue;
                }
                for (int j = 0; j < 4; j++)
                {
                    // Each row has four prize and count column pairs; an item ID of 0 means an
                    // empty slot.
                    finditemid = int.Parse(table.GetIniData(i.ToString(), "prize" + (j + 1)));
                    if (finditemid != 0)
                    {
                        // Repeated item IDs across rows add to one entry's count.
                        if (itemHashTable.ContainsKey(finditemid))
                        {
                            (itemHashTable[finditemid] as Item).attribute_normal.count += int.Parse(table.GetIniData(i.ToString(), "count" + (j + 1)));
                        }
                        else
                        {
                            mitem = Item.GetItem(finditemid, 0);
                            mitem.attribute_normal.count = int.Parse(table.GetIniData(i.ToString(), "count" + (j + 1)));
                            itemHashTable.Add(finditemid, mitem);
                        }
                    }
                }
            }
        }
        else
        {
            // An empty range clears the hashtable, dropping anything an earlier call added to it.
            itemHashTable.Clear();

        }
    }

    public void GetItemAward(int start, int end)
    {
        Hashtable ht = new Hashtable();
        GetItemAwardHashTable(start, end, m_stagePrizeTable, ht);
        GetItemAwardHashTable(1, end, m_cyclePrizeTable, ht);

        // The copy happens only for four or fewer distinct items, otherwise m_AwardItem stays all
        // null. Entries follow hashtable enumeration order, not table order.
        if (ht.Count <= m_AwardItem.Length)
            ht.Values.CopyTo(m_AwardItem, 0);
    }
}
