/*
 * Runs the bag window and gives bag queries to other code. Show ties the bag to the warehouse
 * manager, so opening or closing one also opens or closes the other. It also registers the bag
 * with the priority system. The query methods read the player's bag list directly. LoadOpenBoxAnim
 * and Update together run a short box-opening sequence that blocks input while it plays.
 */
using UnityEngine;
using System.Collections;

public class BagManager : UIBase
{
    public BagBroad mbd;
    private static BagManager m_Manager = null;
    private CangkuManager m_CangKuManager = null;
    private ETimer m_eTimer = new ETimer();

    public static BagManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new BagManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "BagManager";
        m_SrcName = "BagBroad";
        // Registers the bag with the priority system; PrioritySet in Show goes through this
        // registration.
        new PriorityUI(this, PriorityType.PRIOR_BAG, WeightType.WEIGHT_ONE, true);
    }

    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;

            EUI.Get().Load(m_SrcName);
            // On the first call the warehouse gets the same open state while the bag asset is
            // still loading.
            if (m_CangKuManager == null)
            {
                m_CangKuManager = CangkuManager.Get();
            }
            m_CangKuManager.Show(isShow);
        }
        if (mbd != null)
        {
            mbd.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                // Each time the board opens, it refreshes its layout and the money display.
                mbd.OpenOrClose();
                mbd.ChangeMoney();
            }
            if (m_CangKuManager == null)
            {
                m_CangKuManager = CangkuManager.Get();
            }
            m_CangKuManager.Show(isShow);
        }
    }

    public override void Show()
    {
        if (mbd == null)
        {
            Show(true);
            return;
        }
        // Toggles the window based on whether the board object is currently active.
        bool isActive = mbd.gameObject.active;
        Show(!isActive);


    }

    //在背包里头寻找对应道具的个数
    public int GetTypeItemCountInBag(int itemid)
    {
        int num = 0;
        ArrayList list = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEM_LIST.ITEM_BAG];
        if (list != null)
        {
            // Adds up counts across every stack with the same item number. Stacks of 5 and 3 give
            // 8.
            foreach (Item i in list)
            {
                if (i.attribute_normal.itemNumber == itemid)
                {
                    num += i.attribute_normal.count;
                }
            }
        }
        return num;
    }

    //背包是否已满
    public bool IsBagFull()
    {
        int curNum = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEM_LIST.ITEM_BAG].Count;
        int maxNum = GameMain.m_sGameMain.m_Me.GetBagItemCount();
        // A bag counts as full when the entry count has reached capacity or gone beyond it.
        if (maxNum > curNum)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// 判断指定道具是否存在背包内
    /// </summary>
    /// <param name="ItemId"></param>
    /// <returns></returns>
    public bool IsHaveItem(long ItemId)
    {
        foreach (Item i in GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEM_LIST.ITEM_BAG])
        {
            if (ItemId == i.attribute_normal.itemNumber)
            {
                return true;
            }
        }
        return false;
    }

    //根据id使用道具
    public bool UseItemById(long ItemId)
    {
        foreach (Item i in GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEM_LIST.ITEM_BAG])
        {
            if (ItemId == i.attribute_normal.itemNumber)
            {
                // Uses a temporary zero-scaled object holding a BagItemBroad, filled with the
                // first matching bag item, to run the normal use path. The object is destroyed
                // straight after.
                GameObject obj = new GameObject();
                obj.transform.localScale = Vector3.zero;
                BagItemBroad bb = obj.AddComponent<BagItemBroad>();
                bb.Refresh(i);
                bb.shiyong();
                GameObject.Destroy(obj);
                return true;
            }
        }
        return false;
    }

    public override void Update()
    {
        // Ends the sequence started by LoadOpenBoxAnim: it removes the preview weapon, stops the
        // timer so this runs only once, and lifts the input block.
        if (m_eTimer.TimePass(2))
        {
            UICharacterManager.Get().DestroyWeapon();
            m_eTimer.Stop();
            ForbidOperate.Get().ForbidOtherOperate(false, false);
        }
    }
    public void LoadOpenBoxAnim()
    {
        // Does nothing until the bag board has loaded. Otherwise it shows a weapon preview, starts
        // the timer that Update checks, and blocks other input.
        if (mbd != null)
        {
            UICharacterManager.Get().getWeapon(2);
            m_eTimer.Start();
            ForbidOperate.Get().ForbidOtherOperate(true, true);
        }
    }
}
