/*
 * Drives the bag window. It builds a grid of slots cloned from a prefab and fills them from the
 * player's bag item list. Tabs filter the slots by item type, and page buttons page through them
 * sixteen at a time. Start registers the window with BagManager, builds the grid with initbag and
 * fills it with RefreshItemList. Every redraw goes through ShowFenye: it filters with
 * showWhatIWant, hides slots outside the requested page, then repacks the visible ones with
 * replacectivebagitemlist, which recomputes the shared page count in m_iMaxperCount.
 */
using UnityEngine;
using System.Collections;

public class BagBroad : MonoBehaviour
{

    public GameObject bagItem;            //包囊物品的预设体
    public GameObject m_buttonPageOne;
    public GameObject m_buttonPageTwo;
    /// <summary>
    /// Slots in grid order. RefreshItemList uses an item's index as a position in this list, so the
    /// list must hold more slots than the highest item index.
    /// </summary>
    public ArrayList bagItemList;         //GameObject的ArrayList
    /// <summary>
    /// Current page, 1-based once a page has been shown; 0 means no page has been shown since the
    /// tab was reset.
    /// </summary>
    public int m_iPerCount = 0;

    /// <summary>
    /// A different capacity rebuilds the whole grid, refills it and shows the first page of the
    /// current tab; setting the same value does nothing.
    /// </summary>
    public int bagItemNumber
    {
        get
        {
            return m_bagItemNumber ;
        }
        set
        {
            if (bagItemNumber != value)
            {
                m_bagItemNumber = value;
                initbag(m_bagItemNumber,lineW);
                RefreshItemList();
                m_iPerCount = 0;
                ShowFenye();
            }
        }
    }
    /// <summary>
    /// Sizes the grid and bounds ShowFenye's slot loop; Start replaces this default with the
    /// player's bag capacity.
    /// </summary>
    public int m_bagItemNumber = 36;
    //每行显示4个
    private int lineW = 4;
    /// <summary>
    /// Slots per page: four rows of lineW.
    /// </summary>
    private int maxItemNumbeiPerYe = 16;

    //------------ui控件
    public UIImageButton[] m_signList;
    public UILabel m_goldLabel;
    public UILabel m_yuanbaoLabel;
    public UILabel m_rongyuLabel;
    public UILabel m_uilCountLabel;


    //----------变量
    private int m_iCurrentSign;
    /// <summary>
    /// Page count. initbag sets it from capacity; replacectivebagitemlist resets it from the slots
    /// it counts, never below 1.
    /// </summary>
    private int m_iMaxperCount;
    public GameObject m_PublicBgPanel;


    //----------物品Icon起始点
    Vector3 m_v3ForFirItemBroad = new Vector3(99, 180, 0);
    /// <summary>
    /// Spacing multiplier: slots sit 66 × 1.38 = 91.08 units apart in both directions.
    /// </summary>
    float m_fUseForDistense = 1.38f;
    //格子Icon大小
    int m_IconSpriteScale = 66;
    ///////按鈕是否禁用属性

    private Color m_White = Color.white;
    private Color m_Gray = Color.gray;

    void Start()
    {

        BagManager.Get().mbd = this;
        GameUI.Get().m_GameList.Add(BagManager.Get());
        // The prefab's count label is set up before any slot is cloned, so every clone made by
        // initbag inherits the font, the z of -3 and the default scale.
        bagItem.GetComponent<BagItemBroad>().m_countLabel.font = GameUI.Get().m_MyFont;
		Vector3 v = bagItem.GetComponent<BagItemBroad>().m_countLabel.transform.localPosition;
		v.z = -3f;
		bagItem.GetComponent<BagItemBroad>().m_countLabel.transform.localPosition = v;
        bagItem.GetComponent<BagItemBroad>().m_countLabel.transform.localScale = GameUI.Get().m_DefaultFontScale;


        // Must exist before initbag, which reads its Count.
        bagItemList = new ArrayList();
        m_bagItemNumber = GameMain.m_sGameMain.m_Me.GetBagItemCount();
        initbag(m_bagItemNumber, lineW);
        RefreshItemList();

        ChangeMoney();


        BagItemMsg.bagForMSG = gameObject;

        setCruntSign(0);
        GameUI.Get().SetPublicBg(m_PublicBgPanel.transform);
        // An existing warehouse window is reparented under the bag window.
        if (CangkuManager.Get().mbd != null)
        {
            CangkuManager.Get().mbd.gameObject.transform.parent = transform;
        }
        SetFont();

        // Guide entries: key 5 gets the exit button and key 3 the slot holding the given item, or
        // null if no slot holds it. Key 3 is overwritten when present rather than added again.
        NewComerGuideManager.Get().m_Dic[14].Add(5, transform.FindChild("BgPanel/PublicBgPanel/Exit").gameObject);
        if (NewComerGuideManager.Get().m_Dic[14].ContainsKey(3))
            NewComerGuideManager.Get().m_Dic[14][3] = GetBagItemObj(2540001);
        else
            NewComerGuideManager.Get().m_Dic[14].Add(3, GetBagItemObj(2540001));
    }

    void SetFont()
    {
        // BroadcastMessage reaches every child; DontRequireReceiver lets children without these
        // methods be skipped without error.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }


    public void RefreshItemList()
    {
        if (GameMain.m_sGameMain != null && GameMain.m_sGameMain.m_Me != null)
        {
            ArrayList allItemList = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eITEM_LIST.ITEM_BAG];
            // Every slot is cleared first, so slots whose items are gone end up empty.
            foreach (GameObject go in bagItemList)
            {
                BagItemBroad bib = go.GetComponent<BagItemBroad>();
                bib.clear();
            }
            if (allItemList.Count == 0)
                return;
            foreach (Item _item in allItemList)
            {
                // An item's index picks its slot directly; an index at or past bagItemList.Count
                // throws.
                BagItemBroad bib = (bagItemList[_item.index] as GameObject).GetComponent<BagItemBroad>();
                bib.Refresh(_item);
            }
        }
    }


    public void exit()
    {
        BagManager.Get().Show(false);


    }
    public void sortBag()
    {
        // Redraws the current tab from page 1 before the sort request goes out.
        ShowCurrentPanel(false);
        SendNM_QUERY_USER_SORT_BAG send = new SendNM_QUERY_USER_SORT_BAG();
        send.m_playerGuid = GameMain.m_sGameMain.m_Me.GetGUID();
        send.m_bagType = 2;
        send.Send();
    }

    /// <summary>
    /// Does nothing while the window is inactive; otherwise reapplies the tab highlight and redraws
    /// the saved page or page 1.
    /// </summary>
    public void ShowCurrentPanel(bool isSaveCurPageNum = true)//条件
    {
        if (gameObject.active)
        {
            setCruntSign(m_iCurrentSign);
            if (isSaveCurPageNum)
                ShowFenye(m_iPerCount);
            else
                ShowFenye();
        }
    }

    //显示全部
    public void showAll()
    {
        setCruntSign(0);
        m_iPerCount = 0;
        ShowFenye();
    }
    //显示装备
    public void showEqu()
    {
        setCruntSign(1);
        m_iPerCount = 0;
        ShowFenye();

    }
    //显示材料
    public void showCailiao()
    {
        setCruntSign(2);
        m_iPerCount = 0;
        ShowFenye();
    }
    //显示道具
    public void showProp()
    {
        setCruntSign(3);
        m_iPerCount = 0;
        ShowFenye();
    }
    //显示其他
    public void showQita()
    {
        setCruntSign(4);
        m_iPerCount = 0;
        ShowFenye();
    }

    public void showWhatIWant(eITEMTYPE showType, bool ifall)
    {
        int num = 1;
        foreach (GameObject go in bagItemList)
        {
            if (showType != eITEMTYPE.ITEM_NULL)
            {
                // Slots are activated first so the hiding below starts from a fully active grid;
                // ITEM_NULL leaves every slot shown.
                go.SetActiveRecursively(true);

                if (go.GetComponent<BagItemBroad>() != null)
                {
                    BagItemBroad itemBroad = go.GetComponent<BagItemBroad>();

                    // A slot stays shown only if its icon is enabled, both item indexes are set
                    // and the item matches. For ITEM_PROP, fenlei must be 1; for other types,
                    // itemType must equal the filter.
                    if (itemBroad.m_iconSprite.enabled)
                    {
                        int _typeIndex = itemBroad.m_iTypeIndex;
                        int _listIndex = itemBroad.m_iListIndex;
                        if (_typeIndex != -1 && _listIndex != -1)
                        {
                            Item tempItem = GameMain.m_sGameMain.m_Me.m_ItemList[_typeIndex][_listIndex] as Item;
                            if ((showType == eITEMTYPE.ITEM_PROP && tempItem.attribute_normal.fenlei == 1)
                                || (showType != eITEMTYPE.ITEM_PROP && tempItem.attribute_normal.itemType == showType))
                            {
                                go.gameObject.SetActiveRecursively(true);
                                num++;
                            }
                            else
                            {
                                go.gameObject.SetActiveRecursively(false);
                            }
                        }
                        else
                        {
                            go.gameObject.SetActiveRecursively(false);
                            //没有物品的格子
                        }
                    }
                    else
                    {
                        go.gameObject.SetActiveRecursively(false);
                    }

                }
                else
                {
                    go.gameObject.SetActiveRecursively(false);
                }
            }
            else
            {
                go.SetActiveRecursively(true);
                num++;
            }
        }
        // ifall true restores full-grid positions; false packs the shown slots together.
        replacectivebagitemlist(lineW, ifall);
    }

    //隐藏该隐藏的格子
    public void initbag(int allCount, int w = 6)
    {
        // Pages round up: 36 slots give 36/16 = 2 remainder 4, so 3 pages.
        m_iMaxperCount = allCount / maxItemNumbeiPerYe;
        if(allCount % maxItemNumbeiPerYe > 0)
        {
            m_iMaxperCount++;
        }

        // Old slots are destroyed immediately so they do not overlap the new grid.
        if (bagItemList.Count != 0)
        {
            foreach (GameObject go in bagItemList)
            {
                DestroyImmediate(go);
            }
            bagItemList.Clear();
        }

        if (allCount > maxItemNumbeiPerYe)
        {
            m_buttonPageTwo.collider.enabled = true;
            TweenColor.Begin(m_buttonPageTwo.transform.FindChild("Background").gameObject, 0.2f, m_White);
            m_buttonPageOne.collider.enabled = true;
            TweenColor.Begin(m_buttonPageOne.transform.FindChild("Background").gameObject, 0.2f, m_White);
        }
        else
        {
            m_buttonPageTwo.collider.enabled = false;
            TweenColor.Begin(m_buttonPageTwo.transform.FindChild("Background").gameObject, 0.2f, m_Gray);
            m_buttonPageOne.collider.enabled = false;
            TweenColor.Begin(m_buttonPageOne.transform.FindChild("Background").gameObject, 0.2f, m_Gray);
        }

        // Full rows come first, then a short last row: 38 slots give 9 rows of 4 and a row of 2.
        int tempi = allCount % lineW;
        int tempH = allCount / lineW;

        for (int j = 0; j < tempH; j++)
        {
            for (int i = 0; i < lineW; i++)
            {
                GameObject obj = Instantiate(bagItem) as GameObject;
                obj.transform.parent = gameObject.transform;
                // The slot at row 2, column 3 lands at (99 + 3 × 91.08, 180 − 2 × 91.08) =
                // (372.24, −2.16).
                obj.transform.localPosition = this.m_v3ForFirItemBroad + new Vector3(i * m_IconSpriteScale * m_fUseForDistense, -j * m_IconSpriteScale * m_fUseForDistense, 0);
                obj.transform.localScale = bagItem.transform.localScale;
                obj.name = "SlicedSprite (Button)" + j.ToString() + "_" + i.ToString();
                BagItemBroad bagItemBroad = obj.GetComponent<BagItemBroad>();
                // Remembered so the unfiltered view can put the slot back after packing moves it.
                bagItemBroad.PositionWhenAll = obj.transform.localPosition;
                // Index is row × w + column stored as a byte, so it spans 0–255. Callers here pass
                // lineW, which makes it equal the slot's position in bagItemList.
                bagItemBroad.m_index = (byte)(j * w + i);
                bagItemList.Add(obj);
            }
        }
        for (int k = 0; k < tempi; k++)
        {
            GameObject obj = Instantiate(bagItem) as GameObject;
            obj.transform.parent = gameObject.transform;
            obj.transform.localPosition = this.m_v3ForFirItemBroad + new Vector3(k * m_IconSpriteScale * m_fUseForDistense, -tempH * m_IconSpriteScale * m_fUseForDistense, 0.01f);
            obj.transform.localScale = bagItem.transform.localScale;
            obj.name = "SlicedSprite (Button)" + tempH.ToString() + "_" + k.ToString();
            BagItemBroad bagItemBroad = obj.GetComponent<BagItemBroad>();
            bagItemBroad.PositionWhenAll = obj.transform.localPosition;
            bagItemBroad.m_index = (byte)(tempH * w + k);
            bagItemList.Add(obj);
        }
        // With m_iPerCount at 0 this shows page 1; otherwise it shows the page before the current
        // one.
        showFenYeYi();
    }

    //重新将格子摆好
    private void replacectivebagitemlist(int w, bool isAll)
    {
        int i = 0;
        foreach (GameObject go in bagItemList)
        {
            if (!isAll)
            {
                if (go.active)
                {
                    // Active slots fill the grid in list order with no gaps: the fifth active slot
                    // (i = 4) goes to row 1, column 0.
                    go.transform.localPosition = this.m_v3ForFirItemBroad + new Vector3((i % w) * m_IconSpriteScale * m_fUseForDistense, -(i / w) * m_IconSpriteScale * m_fUseForDistense, 0.01f);
                    i++;
                }
            }
            else
            {
                BagItemBroad temp = go.GetComponent<BagItemBroad>();
                go.transform.localPosition = temp.PositionWhenAll;
                i++;
            }
        }
        // Page count from the counted slots, rounded up: 20 slots give 2 pages and 0 give 1.
        int temp_Y = i % maxItemNumbeiPerYe;
        int temp_H = i / maxItemNumbeiPerYe;
        if (temp_Y > 0)
            temp_H++;
        m_iMaxperCount = temp_H > 0 ? temp_H : 1;
    }



    //显示分叶
    public void ShowFenye(int page = 1)
    {
        // Page numbers below 1 are ignored and the view stays as it is.
        if (page < 1)
            return;
        // Filtering runs first and recomputes m_iMaxperCount from every slot matching the tab,
        // which the clamp below relies on. A tab number outside 0–4 skips filtering.
        if (m_iCurrentSign == 0)
        {
            showWhatIWant(eITEMTYPE.ITEM_NULL, false);
        }
        else if (m_iCurrentSign == 1)
        {
            showWhatIWant(eITEMTYPE.ITEM_EQUEU, false);

        }
        else if (m_iCurrentSign == 2)
        {
            showWhatIWant(eITEMTYPE.ITEM_CAILIAO, false);

        }
        else if (m_iCurrentSign == 3)
        {
            showWhatIWant(eITEMTYPE.ITEM_PROP, false);

        }
        else if (m_iCurrentSign == 4)
        {
            showWhatIWant(eITEMTYPE.ITEM_OTHER, false);

        }
        if (page > m_iMaxperCount)
        {
            page = m_iMaxperCount;
        }
        m_iPerCount = page;
        // The next button greys out on the last page and the previous button on page 1.
        if ((int)m_iPerCount == m_iMaxperCount)
        {
            ChangeButtonState(m_buttonPageTwo, false);
        }
        else
        {
            ChangeButtonState(m_buttonPageTwo, true);
        }
        if (m_iPerCount == 1)
        {
            ChangeButtonState(m_buttonPageOne, false);
        }
        else
        {
            ChangeButtonState(m_buttonPageOne, true);
        }
        m_uilCountLabel.text = m_iPerCount + "/" + m_iMaxperCount;
        int i = 0;
        // Loops m_bagItemNumber times, so bagItemList must hold at least that many slots.
        for (int j = 0; j < m_bagItemNumber; j++)
        {

            if ((bagItemList[j] as GameObject).active)
            {
                // Keeps only matching slots whose ordinal among matches falls on this page: page 2
                // keeps ordinals 16 to 31.
                if (i < maxItemNumbeiPerYe * page && i > maxItemNumbeiPerYe * (page - 1) - 1)
                {
                    (bagItemList[j] as GameObject).SetActiveRecursively(true);
                }
                else
                {
                    (bagItemList[j] as GameObject).SetActiveRecursively(false);
                }
                i++;
            }
        }
        // Packs the page's slots to the top. This also shrinks m_iMaxperCount to the visible
        // slots' pages, so the next ShowFenye must filter again before clamping, which it does.
        replacectivebagitemlist(lineW, false);


    }

    public void showFenYeEr()
    {
        // Next page; ShowFenye clamps it to the last page.
        ShowFenye(m_iPerCount + 1);
    }

    public void showFenYeYi()
    {
        // On page 1 this asks for page 0, which ShowFenye ignores.
        if (m_iPerCount == 0)
        {
            ShowFenye(1);
        }
        else
        {
            ShowFenye(m_iPerCount - 1);
        }
    }


    public void suishencangku()
    {
        CangkuManager.Get().Show();
    }

    public void deleteItem(long guid)
    {
    }



    private void setCruntSign(int i)
    {
        m_iCurrentSign = i;
        for (int j = 0; j < m_signList.Length; j++)
        {
            // Each sprite name is derived from normalSprite every time, so calls can repeat. The
            // selected tab turns every '1' into '4' and the others turn '4' back into '1'; a bg
            // child, when present, gets the matching background sprite.
            string str = m_signList[j].normalSprite;
            Transform bgSprite = m_signList[j].gameObject.transform.FindChild("bg");
            if (j == i)
            {
                str = str.Replace('1', '4');
                if (bgSprite != null)
                {
                    bgSprite.GetComponent<UISprite>().spriteName = "dianjihou hengban";
                }
            }
            else
            {
                str = str.Replace('4', '1');
                if (bgSprite != null)
                {
                    bgSprite.GetComponent<UISprite>().spriteName = "dianjiqian hengban";
                }

            }
            m_signList[j].m_strNornalSprite = str;
        }
    }

    public void OpenOrClose()
    {
        // When active, resets to the all tab at page 1. Slots are refreshed and guide key 3
        // updated either way, as in Start.
        if (gameObject.active) 
        {
            showAll();
        }
        RefreshItemList();

        if (NewComerGuideManager.Get().m_Dic[14].ContainsKey(3))
            NewComerGuideManager.Get().m_Dic[14][3] = GetBagItemObj(2540001);
        else
            NewComerGuideManager.Get().m_Dic[14].Add(3, GetBagItemObj(2540001));
    }


    public static int SurplusItemBroad()
    {
        // Free slots: capacity minus the entries in item list 1; negative if that list holds more
        // than the capacity.
        int _allBagCount = GameMain.m_sGameMain.m_Me.GetBagItemCount();
        return _allBagCount - GameMain.m_sGameMain.m_Me.m_ItemList[1].Count;
    }

    public void ChangeMoney()
    {
        // Each label is written only when it is assigned.
        if (m_goldLabel != null)
        {
            m_goldLabel.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Gold + "";
        }
        if (m_yuanbaoLabel != null)
        {
            m_yuanbaoLabel.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_MallMoney + "";
        }
        if (m_rongyuLabel != null)
        {
            m_rongyuLabel.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanQi + "";
        }
    }

    public static void ChangeButtonState(GameObject go, bool enable, GameObject collidergo = null)
    {
        // A null go does nothing. The colour tweens for 0.2 seconds to white when enabled or to
        // mid-grey when disabled. The collider of collidergo, or of go when none is given, is
        // toggled only if one exists.
        if (go == null)
            return;
        if (collidergo == null)
            collidergo = go;
        if (enable)
        {
            TweenColor.Begin(go, 0.2f, new Color(1, 1, 1, 1));
        }
        else
        {
            TweenColor.Begin(go, 0.2f, new Color(0.5f, 0.5f, 0.5f, 1));
        }
        if (collidergo.collider != null)
        {
            collidergo.collider.enabled = enable;
        }
        else
        {
            return;
        }

    }

    GameObject GetBagItemObj(int itemId)
    {
        GameObject _obj = null;
        // Returns the first slot whose item has the given item number, or null.
        foreach (GameObject go in bagItemList)
        {
            BagItemBroad bib = go.GetComponent<BagItemBroad>();
            if (bib != null && bib.m_Item != null)
            {
                if ((bib.m_Item as Item).attribute_normal.itemNumber == itemId)
                {
                    _obj = go;
                    break;
                }
            }
        }

        return _obj;
    }
}
