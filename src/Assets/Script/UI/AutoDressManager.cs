/*
 * Shows prompts for equipment the player has just picked up that would be an upgrade, one item at
 * a time. CheckShow sends each new item either into m_showList or straight to the bag animation.
 * UpdateList drops entries that no longer qualify and opens or closes the board to match. DressUp
 * and FlyToBag each use up the head of the list and then call UpdateList, which moves the prompt
 * on to the next item. The manager is a lazily created singleton.
 */
using UnityEngine;
using System.Collections.Generic;

public class AutoDressManager : UIBase
{
    public AutoDressBroad m_adBroad;
    private static AutoDressManager m_Manager = null;
    public List<Item> m_showList = new List<Item>();//背包装备提示显示列表（偷偷跟打开自动替换立马替换衣服有一点点的区别，一个是可以避免当前可替换装备覆盖原有装备，另一个是可以显示多个装备提示的功能）
    public AutoDressManager()
    {
    }

    public static AutoDressManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new AutoDressManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "AutoDressManager";
        m_SrcName = "AutoDressBroad";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        // The board asset is requested only on the first call. Until it has loaded, m_adBroad
        // stays null and only m_isOpen records the request.
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;

            EUI.Get().Load(m_SrcName);
        }

        if (m_adBroad != null)
        {
            m_adBroad.gameObject.SetActiveRecursively(isShow);
            m_adBroad.ItemShow(isShow);
        }
    }

    //换装装备时如果背包已经满了就应该把替换下来的传到背包
    public void FlyToBag()
    {
        if (m_showList.Count > 0)
        {
            // Only the head of the list is handled; UpdateList then shows the next prompt or
            // closes the board.
            ItemFlyIntoBagManager.m_sItemFly.Fly(m_showList[0]);
            m_showList.RemoveAt(0);
            UpdateList();
        }
        else
        {
            Show(false);
        }
    }
    //主动装备换装
    public void DressUp()
    {
        if (m_showList.Count > 0)
        {
            // Looks for the bag entry with the same guid as the prompted item, because the equip
            // request needs that entry's current bag index.
            for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEM_LIST.ITEM_BAG].Count; i++)
            {
                if (m_showList[0].attribute_normal.guid == (GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEM_LIST.ITEM_BAG][i] as Item).attribute_normal.guid)
                {
                    new SendNM_GS_CL_DEPOSIT_ITEM()
                    {
                        m_fromtype = 2,
                        m_fromindex = (short)(GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEM_LIST.ITEM_BAG][i] as Item).index,
                        m_totype = 1,
                        m_toindex = (short)((GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEM_LIST.ITEM_BAG][i] as Item).attribute_equ.attr_type-(int)eITEMTYPE.ITEM_EQU_WEAPON)
                    }.Send();
                    m_showList.RemoveAt(0);
                    UpdateList();
                    // The list shrinks only when a matching bag entry is found. If the item is no
                    // longer in the bag, the prompt stays.
                    break;
                }
            }
        }
        else
        {
            Show(false);
        }
    }
    public void UpdateList()
    {
        if (m_showList.Count > 0)
        {
            for (int i = 0; i < m_showList.Count; i++)
            {
                if (!JudgeQuality(m_showList[i]))
                {
                    m_showList.RemoveAt(i);
                    // Steps back after removing an entry so the item that shifted into this index
                    // is also checked.
                    i--;
                }
            }
        if (m_showList.Count > 0)
            {
                Show(true);
            }
            else
            {
                Show(false);
            }
        }
        else
        {
            Show(false);
        }

    }
    //判断是否显示
    public void CheckShow(Item item)
    {
        // Items that are not equipment, and equipment that is not an upgrade, go to the bag
        // animation and never reach the list.
        if (item.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
        {
            if (JudgeQuality(item))
            {
                m_showList.Add(item);
                    UpdateList();
            } 
            else
            {
                    ItemFlyIntoBagManager.m_sItemFly.Fly(item);
            }
        }
        else
        { 
        	//道具飞入背包
            ItemFlyIntoBagManager.m_sItemFly.Fly(item);
        }
    }
    public bool JudgeQuality(Item item)
    {
        // The item's profession value is one higher than the class value it is compared with.
        if (item.attribute_equ.profession - 1 != GameMain.m_sGameMain.m_Me.GetClass())//职业
        {
            return false;
        }
        if (item.attribute_normal.level > GameMain.m_sGameMain.m_Me.GetLevel())//人物等级
        {
            return false;
        }
        Item i = null;
        // Scans the worn items for one with the same equipment type. A higher-level new item
        // qualifies at once; a match at equal or higher level stops the scan.
        for (int n = 0; n < GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEM_LIST.ITEM_WEAR].Count; n++)
        {
            i = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEM_LIST.ITEM_WEAR][n] as Item;
            if (i.attribute_equ.attr_type == item.attribute_equ.attr_type)
            {
                if (i.attribute_normal.level < item.attribute_normal.level)
                {
                    return true;
                }
                break;
            }
        }
        // Reached with no worn items (i is null) or when the last worn item checked has a
        // different type. Both count as an empty slot, so the item qualifies. If a same-type match
        // stopped the scan, this returns false.
        if (i == null || i.attribute_equ.attr_type != item.attribute_equ.attr_type)
        {
            return true;
        }
        return false;
    }
}
