/*
 * Implements a Unity/NGUI board that lists the player's partners (m_GeneralDic) or soul entries
 * (m_GeneralSoulDic) in a paged grid of 16 slots, with a row of 4 arrangement slots, and fills a
 * detail area with the selected entry's stats, equipment and model. Awake caches child components
 * by fixed hierarchy paths. Start binds the player's dictionaries and tables, registers the board
 * with GeneralManager and the newcomer guide, and shows it. Data flows UpdateSort →
 * CalculateTotalPage → UpdateItemData → SelectPartner/SetSelectObj → SetSelectData. The static
 * selection fields and s_iCurTag are shared with other code, and m_eCurParOrSoulTag decides which
 * list and dictionary every step reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GeneralBroad : MonoBehaviour
{
	private UILabel m_lblName;
	private UILabel m_lblLevel;
	private UILabel m_lblSoul;
	private UILabel m_lblSoulTiShi;
    private UILabel m_lblTeamPower;
    private UIFont m_TeamPowerFont;
	private UILabel m_lblAttack;
	private UILabel m_lblDef;
	private UILabel m_lblHp;
	private UILabel m_lblRoar;
	private UILabel m_lblPower;
    private UISprite m_sprShangZhen;
    private UISprite m_sprRongHe;
    private UISprite m_sprRongHe2;
    private UISprite m_sprTrain;
    private UISprite m_sprTrain2;
    private UISlicedSprite m_sprRollUp;
    private UISlicedSprite m_sprRollNext;
	private UILabel m_lblPageNum;
	private UISlider m_Exp;
	private UILabel m_lblExp;
    private UILabel m_lblPro;
    private UILabel m_lblTishi;
    private UITexture m_Texture;
    private GameObject m_goYuanPanel;
    public GameObject m_goInfo;
    private GameObject m_goHide;
    private GameObject m_goPower;
    private GameObject m_goTuPo;
    private GameObject m_goZhaoMu;
    private GameObject m_goShangzhen;
    private GameObject m_goSoulNum;
    private GameObject m_goYuHua;
    private GameObject m_goHuFa;
    private UISprite m_sprHidebg2;

    /// <summary>
    /// Set in the inspector and recoloured in InitValue. Indices 0 to 4 and 23 are read directly,
    /// so the list needs at least 24 entries.
    /// </summary>
    public List<UISprite> m_PubList = new List<UISprite>();

	/// <summary>
	/// The 16 grid slots item0..item15. On the general tab, page 1 uses slot 0 for the player (id
	/// -1). The remaining slots hold sorted entries, and empty slots get id 0.
	/// </summary>
	private List<GeneralItem> m_UpObjList = new List<GeneralItem>();
	/// <summary>
	/// The four arrangement slots, mirrored from m_GeneralArrangeList by ChangeArrangeInfo. Slots 2
	/// and 3 are shown or hidden by OpenBox.
	/// </summary>
	private List<GeneralItem> m_DownObjList = new List<GeneralItem>();

    /// <summary>
    /// Owned partners sorted by GenSort, followed by placeholder entries with id 0. The soul list
    /// below holds only real entries.
    /// </summary>
    private List<DataGeneral> m_GenListSort = new List<DataGeneral>();
    private List<DataGeneral> m_GenSoulListSort = new List<DataGeneral>();

	/// <summary>
	/// Serves as both the page size and the number of grid slots InitValue looks up. Paging
	/// arithmetic throughout assumes the two are equal.
	/// </summary>
	private int m_iItemNum = 16;
	private int m_iCurPageNum = 1;
	private int m_iPageTotalNum = 1;

    /// <summary>
    /// The grid item last passed to SetSelectObj. It is static, so other classes read the current
    /// selection without a reference to this board.
    /// </summary>
    public static GeneralItem s_SelItem;
    public static int s_iCurSelId;//-1为角色信息
    private static int mCurTag;
    /// <summary>
    /// The setter also rescales the tab checkboxes. A value of 3 hides the partner and team tabs. A
    /// value of 2 hides the soul and team tabs. Any other value shows all three tabs in the normal
    /// open type and leaves them untouched otherwise. This file also stores 4 here for the team
    /// view and the general enum value for the list view.
    /// </summary>
    public static int s_iCurTag
    {
        get
        {
            return mCurTag;
        }
        set
        {
            mCurTag = value;
            if (mCurTag == 3)
            {
                HideTag(true, false, true);
            }
            else if (mCurTag == 2)
            {
                HideTag(false, true, true);
            }
            else if (GeneralManager.Get().m_eOpenType == EM_OPENTYPE.OPEN_NORNAL)
            {
                HideTag(false, false, false);
            }
        }
    }
    /// <summary>
    /// Selects which data the list and detail code read: partners, souls, or the team view.
    /// ChangePartnerOrSoulTag maps the team view back to the general tab.
    /// </summary>
    public EM_GENERALTAG m_eCurParOrSoulTag;

    private Table m_NewPlayer;

    private Table m_Table;

    /// <summary>
    /// Five BagItemBroad equipment slots, ordered by the Item.index values that RefreshEQUList and
    /// SetEquipData use to place items.
    /// </summary>
    public ArrayList m_EquipList = new ArrayList();
    public bool m_bEQUListChange = false;
    public bool m_bEQUListInitComplete = false;

    private string m_EffectName = string.Empty;
    /// <summary>
    /// Selection and page saved by ShowInfoPanel(false) and restored by ShowInfoPanel(true).
    /// RongHeSel also writes them.
    /// </summary>
    private int m_infoSelId = -1;
    private int m_infoSelPage = 1;
    public TeamValueBoard m_TeamBoard;
    /// <summary>
    /// Static so the static HideTag, and through it the s_iCurTag setter, can reach them. InitValue
    /// assigns them, so that setter needs an initialised board before it runs.
    /// </summary>
    private static UICheckbox m_CheckPartner = null, m_CheckPartnerSoul = null, m_CheckTeam = null;

	//loop
	void Awake()
	{
        
		// InitValue has to run first, because Start reads m_lblTeamPower, m_UpObjList and the
		// other cached references it fills. DontRequireReceiver lets children without SetLabel or
		// SetLabelSize handlers ignore these broadcasts.
		InitValue();
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage("SetLabelSize", 24, SendMessageOptions.DontRequireReceiver);

        m_TeamBoard = transform.FindChild("MainTag/TeamAddValue").GetComponent<TeamValueBoard>();
	}

	void Start()
	{
        GeneralManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(GeneralManager.Get());
        // Reapplies the font captured in InitValue before the team power label is scaled to 18 by
        // 18.
        m_lblTeamPower.font = m_TeamPowerFont;

        m_lblTeamPower.transform.localScale = new Vector3(18,18,1);

		// These assignments share the player's dictionaries, so later changes in player data show
		// up here. The sorted lists only change when UpdateSort runs again.
		m_GeneralDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
        m_GeneralSoulDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic;
		m_NewPlayer = TableManager.Get().GetTableFrom("newplayer");
		m_Table = TableManager.Get().GetTableFrom("general_main");

		// Must follow the assignments above, because ChangeArrangeInfo calls UpdateSort, which
		// reads both dictionaries and m_Table. If the arrange list is empty, it returns before any
		// sorting.
		ChangeArrangeInfo();

		// Registers guide targets under step keys for guides 19, 23 and 25. The targets are grid
		// slots 0 to 4, the shangzhen and zhaomu buttons, the partner tab and the close button.
		// All of these references must already exist, which is why this follows InitValue and
		// ChangeArrangeInfo.
		NewComerGuideManager.Get().m_Dic[19].Add(3, m_UpObjList[1].gameObject);
		NewComerGuideManager.Get().m_Dic[19].Add(4, m_goShangzhen);
		NewComerGuideManager.Get().m_Dic[19].Add(5, m_UpObjList[2].gameObject);
		NewComerGuideManager.Get().m_Dic[19].Add(6, m_goShangzhen);
		NewComerGuideManager.Get().m_Dic[19].Add(7, transform.FindChild("Button(close)").gameObject);

		NewComerGuideManager.Get().m_Dic[23].Add(3, gameObject);
		NewComerGuideManager.Get().m_Dic[23].Add(4, m_UpObjList[0].gameObject);
		NewComerGuideManager.Get().m_Dic[23].Add(5, m_goZhaoMu);
        NewComerGuideManager.Get().m_Dic[23].Add(7, m_CheckPartner.gameObject);
		NewComerGuideManager.Get().m_Dic[23].Add(8, m_UpObjList[3].gameObject);
		NewComerGuideManager.Get().m_Dic[23].Add(9, m_goShangzhen);
		NewComerGuideManager.Get().m_Dic[23].Add(10, transform.FindChild("Button(close)").gameObject);

	    NewComerGuideManager.Get().m_Dic[25].Add(3, gameObject);
	    NewComerGuideManager.Get().m_Dic[25].Add(4, m_UpObjList[0].gameObject);
	    NewComerGuideManager.Get().m_Dic[25].Add(5, m_goZhaoMu);
	    NewComerGuideManager.Get().m_Dic[25].Add(7, m_CheckPartner.gameObject);
	    NewComerGuideManager.Get().m_Dic[25].Add(8, m_UpObjList[4].gameObject);
	    NewComerGuideManager.Get().m_Dic[25].Add(9, m_goShangzhen);
	    NewComerGuideManager.Get().m_Dic[25].Add(10, transform.FindChild("Button(close)").gameObject);
	    NewComerGuideManager.Get().m_Dic[25].Add(15, m_goShangzhen);

        GeneralManager.Get().Show(true, GeneralManager.Get().m_eOpenType);
	}

	private void InitValue()
	{
		m_lblName = transform.FindChild("MainTag/Info/Label(name)").GetComponent<UILabel>();
		m_lblSoul = transform.FindChild("MainTag/Info/SoulNum/Label(SoulNum)").GetComponent<UILabel>();
        m_lblSoulTiShi = transform.FindChild("MainTag/Info/SoulNum/Label").GetComponent<UILabel>();
        m_lblLevel = transform.FindChild("MainTag/Info/Label(level)").GetComponent<UILabel>();
		m_lblHp = transform.FindChild("MainTag/Info/Label(hp)").GetComponent<UILabel>();
		m_lblAttack = transform.FindChild("MainTag/Info/Label(att)").GetComponent<UILabel>();
		m_lblDef = transform.FindChild("MainTag/Info/Label(def)").GetComponent<UILabel>();
		m_lblRoar = transform.FindChild("MainTag/Info/Label(anger)").GetComponent<UILabel>();
		m_lblPower = transform.FindChild("MainTag/Info/power/Label(power)").GetComponent<UILabel>();
        m_lblTishi = transform.FindChild("BG/Label").GetComponent<UILabel>();
		m_lblPageNum = transform.FindChild("Rank/Label(Page)").GetComponent<UILabel>();
        m_sprRollUp = transform.FindChild("Rank/Button(up)/Background").GetComponent<UISlicedSprite>();
        m_sprRollNext = transform.FindChild("Rank/Button(down)/Background").GetComponent<UISlicedSprite>();
        m_lblTeamPower = transform.FindChild("MainTag/Info/Hide/TeamPower/Label").GetComponent<UILabel>();
        // The font is kept so that Start can assign it back to the team power label.
        m_TeamPowerFont = m_lblTeamPower.font;
        m_sprRongHe = transform.FindChild("MainTag/Info/Button(sangong)/Background").GetComponent<UISprite>();
        m_sprRongHe2 = transform.FindChild("MainTag/Info/Button(sangong)/Sprite (rongqia)").GetComponent<UISprite>();
        m_sprTrain = transform.FindChild("MainTag/Info/Button(train)/Background").GetComponent<UISprite>();
        m_sprTrain2 = transform.FindChild("MainTag/Info/Button(train)/Sprite (peiyang)").GetComponent<UISprite>();
        m_goShangzhen = transform.FindChild("MainTag/Info/Button(shangzhen)").gameObject;
        m_sprShangZhen = m_goShangzhen.transform.FindChild("Sprite (zhaomu)").GetComponent<UISprite>();
        m_lblPro = transform.FindChild("MainTag/Info/Label(pro)").GetComponent<UILabel>();
        m_goYuanPanel = transform.FindChild("MainTag/Info/xinxiPanel").gameObject;
        m_goInfo = transform.FindChild("MainTag/Info").gameObject;
        m_CheckPartner = transform.FindChild("Rank/Tag/Checkbox(liewei)").GetComponent<UICheckbox>();
        m_CheckPartnerSoul = transform.FindChild("Rank/Tag/Checkbox(hunpo)").GetComponent<UICheckbox>();
        m_CheckTeam = transform.FindChild("Rank/Tag/Checkbox(team)").GetComponent<UICheckbox>();
        m_Exp = transform.FindChild("MainTag/Info/Hide/Progress Bar").GetComponent<UISlider>();
        m_lblExp = transform.FindChild("MainTag/Info/Hide/Progress Bar/Label").GetComponent<UILabel>();
        m_Texture = transform.FindChild("MainTag/Info/Model").GetComponent<UITexture>();
        m_goHide = transform.FindChild("MainTag/Info/Hide").gameObject;
        m_goPower = transform.FindChild("MainTag/Info/power").gameObject;
        m_sprHidebg2 = transform.FindChild("MainTag/Info/BG/SlicedSprite (bg)").GetComponent<UISprite>();
        m_goTuPo = transform.FindChild("MainTag/Info/Button(xinxi)").gameObject;
		m_goZhaoMu = transform.FindChild("MainTag/Info/Button(zhaomu)").gameObject;
		m_goSoulNum = transform.FindChild("MainTag/Info/SoulNum").gameObject;
		m_goHuFa = transform.FindChild("MainTag/Info/Button(HuFa)").gameObject;
		m_goYuHua = transform.FindChild("MainTag/Info/Button(YuHua)").gameObject;

        // Every sprite in m_PubList gets the shared background atlas. Indices 0 to 1 get colour 1,
        // while indices 2 to 4 and index 23 get colour 2.
        foreach (UISprite item in m_PubList)
        {
            item.atlas = GameUI.Get().m_PubBGAtlas;
        }
        m_PubList[0].color = GameUI.Get().m_BGColor1;
        m_PubList[1].color = GameUI.Get().m_BGColor1;
        for (int i = 2; i < 5; i++)
        {
            m_PubList[i].color = GameUI.Get().m_BGColor2;
        }
        m_PubList[23].color = GameUI.Get().m_BGColor2;

        // Looks up exactly m_iItemNum slots. A missing child makes FindChild return null, and the
        // GetComponent call then throws.
        for (int i = 0; i < m_iItemNum; i++)
        {
			GeneralItem GI = transform.FindChild("Rank/Item/item" + i).GetComponent<GeneralItem>();
            m_UpObjList.Add(GI);
        }

        for (int i = 0; i < 4; i++)
        {
			GeneralItem GI = transform.FindChild("MainTag/Info/Hide/ChuZhan/Item" + i).GetComponent<GeneralItem>();
            m_DownObjList.Add(GI);
        }

        for (int i = 0; i < 5; i++)
        {
            BagItemBroad item = transform.FindChild("MainTag/Info/Equip/item" + i).GetComponent<BagItemBroad>();
            m_EquipList.Add(item);
        }

        // Each equipment slot's index is its itemType value minus 8. For example, an itemType
        // whose value is 10 maps to index 2. RefreshEQUList repeats this step after clearing.
        for (int i = 0; i < m_EquipList.Count; i++)
        {
            (m_EquipList[i] as BagItemBroad).m_index = (int)(m_EquipList[i] as BagItemBroad).itemType - 8;
        }

		UILabel lbl = transform.FindChild("MainTag/Info/BG/Label").GetComponent<UILabel>();
        lbl.text = GameUI.Get().GetDicText(10573);

        lbl = transform.FindChild("BG/Label").GetComponent<UILabel>();
		lbl.text = GameUI.Get().GetDicText(10609);
	}

	void Update()
	{
       
	}

    public void Reset()
    {
        // Restores the defaults: general tab, player slot selected, page 1, info panel state
        // cleared, and the team board hidden.
        m_eCurParOrSoulTag = EM_GENERALTAG.TAG_GENERAL;
        // A chained assignment that marks slot 0 as the player entry and also makes the player the
        // current selection.
        s_iCurSelId = m_UpObjList[0].m_iGeneralId = -1;
        s_SelItem = m_UpObjList[0];
        m_iCurPageNum = 1;
        // The sort runs first, so that ChangePartnerOrSoulTag pages and selects slot 0 from fresh
        // lists.
        UpdateSort(true);
        ChangePartnerOrSoulTag(EM_GENERALTAG.TAG_GENERAL, true);
        m_CheckPartner.isChecked = true;
        m_goYuanPanel.SetActiveRecursively(false);
        RefreshEQUList();

        m_infoSelId = -1;
        m_infoSelPage = 1;
		OpenBox();

        m_TeamBoard.gameObject.SetActiveRecursively(false);
        CheckSoulTag();
    }

    /// <summary>
    /// Greys out the soul tab and disables its collider when the player has no soul entries, so the
    /// tab can't be clicked into an empty list.
    /// </summary>
    private void CheckSoulTag()
    {
        UISprite spr = m_CheckPartnerSoul.transform.FindChild("Background").GetComponent<UISprite>();
        if (spr != null)
        {
            if (m_GeneralSoulDic.Count > 0)
            {
                spr.color = Color.white;
                m_CheckPartnerSoul.collider.enabled = true;
            }
            else
            {
                spr.color = Color.gray;
                m_CheckPartnerSoul.collider.enabled = false;
            }
        }
    }

    /// <summary>
    /// First hides the fuse, train and tupo controls for any non-normal open type. It then shows
    /// the HuFa or YuHua button only for a partner (id other than -1). The default argument 0
    /// counts as a partner. The normal open type hides both buttons and shows all tabs.
    /// </summary>
    private void SetButton(int PartnerID = 0)
    {
        if (GeneralManager.Get().m_eOpenType != EM_OPENTYPE.OPEN_NORNAL)
        {
            m_sprRongHe.alpha = 0f;
            m_sprRongHe2.alpha = 0f;
            m_sprRongHe.transform.parent.collider.enabled = false;
            m_sprTrain.alpha = 0f;
            m_sprTrain2.alpha = 0f;
            m_sprTrain.transform.parent.collider.enabled = false;
            m_goTuPo.transform.localScale = Vector3.zero;
            

        }

        if (GeneralManager.Get().m_eOpenType == EM_OPENTYPE.OPEN_HUFA)
        {
            HideTag(false, true, true);
            m_goYuHua.transform.localScale = Vector3.zero;
            m_goHuFa.transform.localScale = PartnerID != -1 ? Vector3.one : Vector3.zero;
        }
        else if (GeneralManager.Get().m_eOpenType == EM_OPENTYPE.OPEN_YUHUA)
        {
            HideTag(false, true, true);
            m_goYuHua.transform.localScale = PartnerID != -1 ? Vector3.one : Vector3.zero;
            m_goHuFa.transform.localScale = Vector3.zero;
        }
        else if (GeneralManager.Get().m_eOpenType == EM_OPENTYPE.OPEN_NORNAL)
        {
            HideTag(false, false, false);
            m_goYuHua.transform.localScale = Vector3.zero;
            m_goHuFa.transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// Hides tabs by scaling them to zero rather than deactivating them, so the objects and their
    /// state stay alive.
    /// </summary>
    private static void HideTag(bool HidePartner, bool HideSoul, bool HideTeam)
    {
        m_CheckPartner.transform.localScale = HidePartner ? Vector3.zero : Vector3.one;
        m_CheckPartnerSoul.transform.localScale = HideSoul ? Vector3.zero : Vector3.one;
        m_CheckTeam.transform.localScale = HideTeam ? Vector3.zero : Vector3.one;
    }

    /// <summary>
    /// Clears every equipment slot, restores its m_index, and then places each bag item by its
    /// Item.index. That index must be between 0 and 4, or the list lookup throws.
    /// </summary>
    private void RefreshEQUList()
    {
        ArrayList Bag = GameMain.m_sGameMain.m_Me.m_ItemList[0];//[0] : it_Equip

        foreach (BagItemBroad item in m_EquipList)
        {
            item.clear();
            item.m_index = (int)item.itemType - 8;
        }      

        foreach (Item bi in Bag)
        {
            (m_EquipList[bi.index] as BagItemBroad).Refresh(bi);
        }
    }

    public void SetSelectUI(int id)
    {
        // An id of 0 marks an empty or placeholder slot, so it changes no highlight.
        if (id == 0)
        {
            return;
        }
        // Highlights every slot whose id matches and un-highlights the rest. An id that no loaded
        // slot holds, such as 1000 here, clears all highlights.
        for (int i = 0; i < m_UpObjList.Count; i++)
        {
            if (id == m_UpObjList[i].m_iGeneralId)
            {
                m_UpObjList[i].m_sprSelect.alpha = 1f;
            }
            else
            {
                m_UpObjList[i].m_sprSelect.alpha = 0f;
            }
        }
    }

    public void SetSelectObj(GeneralItem item)
    {
        if (item.m_iGeneralId == 0)
        {
            return;
        }

        // The static selection is updated before drawing, because SetPartnerBaseData and
        // SetShangXiaZhen read s_iCurSelId.
        s_SelItem = item;

        s_iCurSelId = item.m_iGeneralId;

        SetSelectUI(item.m_iGeneralId);

		if (item.m_iGeneralId == -1)
		{
			SetSelectData(item.m_iGeneralId);
		}
        else
        {
            // If an entry's m_iPro is 0, the code sends SendPartnerInfoMsg (type 1 for partners, 0
            // for souls) instead of calling SetSelectData, so the detail area is not redrawn here.
            // If the id is missing from the active dictionary, only the highlight changes.
            Dictionary<int, DataGeneral> dic = null;
            if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
            {
                dic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
                if (dic.ContainsKey(item.m_iGeneralId))
                {
                    if (dic[item.m_iGeneralId].m_iPro == 0)
                    {
                        SendPartnerInfoMsg msg = new SendPartnerInfoMsg();
                        msg.m_iPartnerId = item.m_iGeneralId;
                        msg.m_type = 1;
                        msg.Send();
                    }
                    else
                    {
                        SetSelectData(item.m_iGeneralId);
                    }
                }
            }
            else if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL)
            {
                dic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic;
                if (dic.ContainsKey(item.m_iGeneralId))
                {
                    if (dic[item.m_iGeneralId].m_iPro == 0)
                    {
                        SendPartnerInfoMsg msg = new SendPartnerInfoMsg();
                        msg.m_iPartnerId = item.m_iGeneralId;
                        msg.m_type = 0;
                        msg.Send();
                    }
                    else
                    {
                        SetSelectData(item.m_iGeneralId);
                    }
                }
            }

        }
       
    }

    /// <summary>
    /// 跳转显示武将列表界面，并显示指定武将信息
    /// </summary>
    /// <param name="id">武将id</param>
    public void SelectPartner(int id)
    {
        // -2 is a "not found" sentinel. It is never a valid index, and after the general-tab shift
        // it is still distinct from the player's -1.
        int iSel = -2;
        if (id != -1)
        {
            List<DataGeneral> dic = m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL ? m_GenListSort : m_GenSoulListSort;

            for (int i = 0; i < dic.Count; i++)
            {
                if (dic[i].m_iGeneralId == id)
                {
                    iSel = i;
                    break;
                }
            }
            // An id that is absent from the active sorted list clears the highlights and leaves
            // the page unchanged.
            if (iSel == -2)
            {
                SetSelectUI(1000);
                return;
            }
        }

        // On the general tab, page 1 slot 0 is the player, so sorted index i is shown at position
        // i+1. For example, index 15 becomes 16, giving page 16/16+1 = 2. The player (-1 becomes
        // 0) lands on page 1.
        if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
        {
            iSel++;
        }

        // Integer division finds the page. On the soul tab, index 16 gives page 2, and index 15
        // gives page 1.
        m_iCurPageNum = iSel / m_iItemNum + 1;
		UpdateItemData();

        // After the page is loaded, the slot with the id is selected through SetSelectObj, which
        // also redraws the details or requests them.
        for (int i = 0; i < m_UpObjList.Count; i++)
        {
            if (m_UpObjList[i].m_iGeneralId == id)
            {
                SetSelectObj(m_UpObjList[i]);
                break;
            }            
        }


        
    }

    public void RongHeSel(int id)
    {
        // Saves the id and page as the info selection, so ShowInfoPanel(true) returns to this
        // partner, and then plays the fuse effect on UICharacterManager's general object.
        m_infoSelId = s_iCurSelId = id;
        m_infoSelPage = m_iCurPageNum;
        SelectPartner(id);

        new ObjEffect_RongHe((MyObj)UICharacterManager.Get().GetGeneral());
        
    }

	private Color GetRankColor(int partnerid)
	{
		// Reads the "rank" column of the general_main row keyed by the partner id. Ranks 1 to 4
		// map to white, green, a light blue (0, 155/255, 1) and magenta. Any other rank falls back
		// to white.
		int rank = System.Convert.ToInt32( m_Table.GetIniData(partnerid.ToString(), "rank"));
		switch (rank)
		{
		case 1:
			return Color.white;
		case 2:
			return Color.green;
		case 3:
			return new Color(0.0f, 155/255.0f, 1.0f);
		case 4:
			return Color.magenta;
		default:
			return Color.white;
		}
	}

    public static int GetTeamPower()
    {
        // Adds the player's power to the power of each arranged partner. Empty arrangement slots
        // (0) and ids missing from m_GeneralDic are skipped. For example, a player with 1000 and
        // arranged partners with 300 and 200 gives 1500.
        int result = GameMain.m_sGameMain.m_Me.m_PlayerData.m_AttackPower;
        foreach (int item in GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList)
        {
            if (item != 0 && GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(item))
            {
                result += GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[item].m_iAttackPower;
            }
        }
        return result;
    }

    private void SetPartnerBaseData(int PartnerId)
    {
        // Soul counts only apply to soul entries, so the count block is hidden for the player and
        // for partners.
        m_goSoulNum.transform.localScale = Vector3.zero;

        m_lblTeamPower.text = GetTeamPower().ToString();

        if (PartnerId != -1)
        {
            if (m_GeneralDic.ContainsKey(PartnerId))
            {
                m_lblName.text = m_GeneralDic[PartnerId].m_sName;
                m_lblName.color = GetRankColor(PartnerId);
                m_lblPro.text = RoleBroad.GetPartnerProName(m_GeneralDic[PartnerId].m_iPro);
                m_lblHp.text = m_GeneralDic[PartnerId].m_iMaxHp.ToString();
                m_lblRoar.text = m_GeneralDic[PartnerId].m_iRoar.ToString();
                m_lblAttack.text = m_GeneralDic[PartnerId].m_iAttack.ToString();
                m_lblDef.text = m_GeneralDic[PartnerId].m_iDefense.ToString();
                m_lblPower.text = m_GeneralDic[PartnerId].m_iAttackPower.ToString();
                m_lblLevel.text = m_GeneralDic[PartnerId].m_i16CurLevel.ToString();
                // Max(1, need) keeps the ratio finite when the required exp is 0. For example, 50
                // out of 200 gives a slider value of 0.25.
                m_Exp.sliderValue = (float)m_GeneralDic[PartnerId].m_iCurExp / (float)System.Math.Max(1, m_GeneralDic[PartnerId].m_iNeedExp);

        
                
                // At the player's full level, the exp label shows MAX/MAX instead of raw numbers.
                if (m_GeneralDic[PartnerId].m_i16CurLevel == GameMain.m_sGameMain.m_Me.m_PlayerData.m_iFullLv)
                {
                    m_lblExp.text = "MAX/MAX";
                }
                else
                {
                    m_lblExp.text = m_GeneralDic[PartnerId].m_iCurExp + "/" + m_GeneralDic[PartnerId].m_iNeedExp;
                }


                
            }

            
        }
        else
        {
            m_lblName.text = GameMain.m_sGameMain.m_Me.GetName();
            m_lblName.color = Color.white;
            m_lblLevel.text = GameMain.m_sGameMain.m_Me.GetLevel().ToString();

            DataRole role = GameMain.m_sGameMain.m_Me.m_PlayerData;
            m_lblPro.text = RoleBroad.GetProfessionName(role.m_Class);
            m_lblHp.text = role.m_MaxHp.ToString();
            m_lblRoar.text = role.m_Roar.ToString();
            m_lblAttack.text = role.m_PhyAttack.ToString();
            m_lblDef.text = role.m_PhyDefense.ToString();
            m_lblPower.text = role.m_AttackPower.ToString();
            m_Exp.sliderValue = (float)role.m_CurExp / (float)role.m_NeedExp;



            if (role.m_Level == role.m_iFullLv)
            {
                m_lblExp.text = "MAX/MAX";
            }
            else
            {
                m_lblExp.text = role.m_CurExp + "/" + role.m_NeedExp;
            }
        }

        m_goTuPo.transform.localScale = Vector3.one;
        m_goZhaoMu.transform.localScale = Vector3.zero;
        // The player entry (-1) can train but not fuse and has no shangzhen button. Partners get
        // both buttons, and the shangzhen sprite reflects whether m_byIsArrange is 1.
        if (PartnerId == -1)
        {
            
            
            m_sprRongHe.alpha = 0f;
            m_sprRongHe2.alpha = 0f;
            m_sprRongHe.transform.parent.collider.enabled = false;
            m_sprTrain.alpha = 1f;
            m_sprTrain2.alpha = 1f;
            m_sprTrain.transform.parent.collider.enabled = true;
            m_goShangzhen.transform.localScale = Vector3.zero;
        }
        else
        {
            
            m_sprRongHe.alpha = 1f;
            m_sprRongHe2.alpha = 1f;
            m_sprRongHe.transform.parent.collider.enabled = true;
            m_sprTrain.alpha = 1f;
            m_sprTrain2.alpha = 1f;
            m_sprTrain.transform.parent.collider.enabled = true;
            m_goShangzhen.transform.localScale = Vector3.one;
            if (m_GeneralDic[PartnerId].m_byIsArrange == 1)
            {
                m_sprShangZhen.spriteName = "xiazhen";
            }
            else
            {
                m_sprShangZhen.spriteName = "shangzhen";
            }
        }

        // Runs last so the open-type rules in SetButton override the button states set above.
        SetButton(PartnerId);
    }

    private void SetSoulBaseData(int PartnerId)
    {
        // Unknown ids leave the previous details on screen.
        if (!m_GeneralSoulDic.ContainsKey(PartnerId))
        {
            return;
        }

        m_goSoulNum.transform.localScale = Vector3.one;

        m_lblName.text = m_GeneralSoulDic[PartnerId].m_sName;
        m_lblName.color = GetRankColor(PartnerId);
        m_lblPro.text = RoleBroad.GetPartnerProName(m_GeneralSoulDic[PartnerId].m_iPro);
        m_lblSoul.text = m_GeneralSoulDic[PartnerId].m_iCurGeneralSoulCnt + string.Empty;
        // The soul hint label is set to 1 here, but each branch below then overwrites it.
        m_lblLevel.text = m_lblSoulTiShi.text = 1 + string.Empty;

        m_Exp.sliderValue = 0f;
        m_lblExp.text = string.Empty;

        m_lblHp.text = m_GeneralSoulDic[PartnerId].m_iMaxHp.ToString();
        m_lblRoar.text = m_GeneralSoulDic[PartnerId].m_iRoar.ToString();
        m_lblAttack.text = m_GeneralSoulDic[PartnerId].m_iAttack.ToString();
        m_lblDef.text = m_GeneralSoulDic[PartnerId].m_iDefense.ToString();
        m_lblPower.text = m_GeneralSoulDic[PartnerId].m_iAttackPower.ToString();


        // Recruited souls (m_byIsZhaoMu 1) hide the zhaomu button. If the count is short, the hint
        // shows the shortfall. For example, needing 30 and having 12 formats 18 into text 25020.
        // Otherwise the button appears.
        if (m_GeneralSoulDic[PartnerId].m_byIsZhaoMu == 1)
        {
            m_lblSoulTiShi.text = string.Empty;
            m_goZhaoMu.transform.localScale = Vector3.zero;
        }
        else if(m_GeneralSoulDic[PartnerId].m_iCurGeneralSoulCnt <m_GeneralSoulDic[PartnerId].m_iZhaoMuNeedSoulCnt)
        {
            m_lblSoulTiShi.text = string.Format(GameUI.Get().GetDicText(25020), m_GeneralSoulDic[PartnerId].m_iZhaoMuNeedSoulCnt - m_GeneralSoulDic[PartnerId].m_iCurGeneralSoulCnt);
            m_goZhaoMu.transform.localScale = Vector3.zero;
        }
        else
        {
            m_lblSoulTiShi.text = string.Empty;
            m_goZhaoMu.transform.localScale = Vector3.one;
        }

        // Soul entries can't fuse, train, use tupo or be arranged, so all of those controls are
        // hidden.
        m_sprRongHe.alpha = 0f;
        m_sprRongHe2.alpha = 0f;
        m_sprRongHe.transform.parent.collider.enabled = false;
        m_sprTrain.alpha = 0f;
        m_sprTrain2.alpha = 0f;
        m_sprTrain.transform.parent.collider.enabled = false;
        m_goTuPo.transform.localScale = Vector3.zero;
        m_goShangzhen.transform.localScale = Vector3.zero;
    }

    public void SetSelectData(int PartnerId)
    {
        // Placeholder id 0 has no data, so nothing is drawn.
        if (PartnerId == 0)
        {
            return;
        }

        if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
        {
            SetPartnerBaseData(PartnerId);
        }
        else if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL)
        {
            SetSoulBaseData(PartnerId);
        }

        // Equipment and model update for every non-zero id, even when the stat step above found
        // nothing.
        SetEquipData(PartnerId);
		
        // Passes the texture's x and y scale with a factor of 1.2 to the character renderer before
        // its material is fetched.
        UICharacterManager.Get().setRatio(m_Texture.transform.localScale.x, m_Texture.transform.localScale.y, 1.2f);
		if (PartnerId == -1)
		{
            m_Texture.material = UICharacterManager.Get().getMe(GameMain.m_sGameMain.m_Me.GetGUID(), -1);
		}
        else if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.ContainsKey(PartnerId))
            {
                m_Texture.material = UICharacterManager.Get().getGeneralByIDForWenGuo(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[PartnerId]);
            }
        }
        else if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL)
        {
            if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic.ContainsKey(PartnerId))
            {
                m_Texture.material = UICharacterManager.Get().getGeneralByIDForWenGuo(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[PartnerId]);
            }
        }
    }

	private void SetEquipData(int PartnerId)
	{
        // For a partner, the slots are filled by list position, so entry i goes into slot i. The
        // code expects no more than five equipment entries. Ids missing from the active dictionary
        // leave all slots empty.
        if (PartnerId != -1)
        {
            for (int i = 0; i < m_EquipList.Count; i++)
            {
                (m_EquipList[i] as BagItemBroad).clear();
            }

            System.Collections.Generic.Dictionary<int, DataGeneral> dic = m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL ? GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic : GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic;
            if (dic.ContainsKey(PartnerId))
            {
                for (int i = 0; i < dic[PartnerId].m_EquipList.Count; i++)
                {
                        (m_EquipList[i] as BagItemBroad).Refresh(dic[PartnerId].m_EquipList[i] as Item);
                }
            }
        }
        else
        {
            // For the player, the equipped bag items (m_ItemList[0]) are placed by their own
            // Item.index, the same way RefreshEQUList places them.
            for (int i = 0; i < m_EquipList.Count; i++)
            {
                (m_EquipList[i] as BagItemBroad).clear();
            }

            for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_ItemList[0].Count; i++)
            {
                    (m_EquipList[(GameMain.m_sGameMain.m_Me.m_ItemList[0][i] as Item).index] as BagItemBroad).Refresh(GameMain.m_sGameMain.m_Me.m_ItemList[0][i] as Item);
            }
        }
	}

	public void SetChuZhan(int id,bool isShow)
	{
		// Only loaded slots are checked, so an entry on another page keeps its marker until
		// UpdateItemData redraws it.
		foreach(GeneralItem item in m_UpObjList)
		{
			if(item.m_iGeneralId==id){
				item.m_sprYiChuZhan.alpha = isShow?1:0;
			}
		}
	}

    public void ChangParterTag(EM_GENERALTAG type, bool IsSelectOne = true)
    {
        // Ticks the matching checkbox before switching. TAG_TEAM ticks nothing here and goes
        // straight to ChangePartnerOrSoulTag.
        if (type == EM_GENERALTAG.TAG_GENERAL)
        {
            m_CheckPartner.isChecked = true;
        }
        else if(type == EM_GENERALTAG.TAG_GENERALSOUL)
        {
            m_CheckPartnerSoul.isChecked = true;
        }

        ChangePartnerOrSoulTag(type, IsSelectOne);

    }

    public void ChangePartnerOrSoulTag(EM_GENERALTAG type, bool IsSelectOne = true)
    {
        m_eCurParOrSoulTag = type;

        // s_iCurTag holds the general enum value in list view and 4 in team view. Moving between
        // the two shows or hides the team board and the info panel.
        if (s_iCurTag == (int)EM_GENERALTAG.TAG_GENERAL)
        {
            if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_TEAM)
            {
                // Entering the team view keeps the list on partners, shows the team board, and
                // highlights the player slot (id -1). It then hides the info panel, which saves
                // the current selection.
                s_iCurTag = 4;

                m_eCurParOrSoulTag = EM_GENERALTAG.TAG_GENERAL;
                m_TeamBoard.gameObject.SetActiveRecursively(true);
                m_TeamBoard.SetSelectData(-1);
                SetSelectUI(-1);
                ShowInfoPanel(false, EM_GENERALTAG.TAG_GENERAL);
            }
            
        }
        else if (s_iCurTag == 4)
        {
            // Leaving the team view for a list tab hides the board and restores the info panel
            // with the saved selection.
            if (m_eCurParOrSoulTag != EM_GENERALTAG.TAG_TEAM)
            {
                m_TeamBoard.gameObject.SetActiveRecursively(false);
                s_iCurTag = (int)EM_GENERALTAG.TAG_GENERAL;
                ShowInfoPanel(true, m_eCurParOrSoulTag);
            }
        }

        // Pages are recomputed for the new tab and reset to page 1 before slots are refilled.
        CalculateTotalPage();
        m_iCurPageNum = 1;
        UpdateItemData();
        if (s_iCurTag == (int)EM_GENERALTAG.TAG_GENERAL)
        {
            // In list view, slot 0 is selected when IsSelectOne is true: the player on the general
            // tab, or the top soul on the soul tab. In team view, only the highlight is updated,
            // and 1000 clears it on the soul tab.
            if (IsSelectOne)
            {
                SetSelectObj(m_UpObjList[0]);
            }

        }
        else 
        {
            if (type == EM_GENERALTAG.TAG_GENERAL)
            {
                SetSelectUI(s_iCurSelId);
            }
            else if (type == EM_GENERALTAG.TAG_GENERALSOUL)
            {
                SetSelectUI(1000);
            }
        }

        // The layout is only adjusted while slot 0 is active and no train, fuse or breakthrough
        // window is open. On the general tab, the Hide group and the taller background are shown.
        // On the soul tab, they are hidden, the panel moves up, and the buttons are lifted.
        if (m_UpObjList[0].gameObject.active && !NewTrainManager.Get().m_isOpen && !SanGongManager.Get().m_isOpen && !BreakThroughManager.Get().m_isOpen)
        {
            if (type == EM_GENERALTAG.TAG_GENERAL)
            {
                m_goHide.SetActiveRecursively(true);
                m_goInfo.transform.localPosition = Vector3.zero;
                m_sprHidebg2.transform.localPosition = new Vector3(-215, 234.6f, 1);
                m_sprHidebg2.transform.localScale = new Vector3(505, 590, 0);
                m_goTuPo.transform.localPosition = new Vector3(32.9f, -271f, 0f);
                m_goZhaoMu.transform.localPosition = new Vector3(377.8f, -271f, 0f);
                m_lblTishi.alpha = 0;
            }
            else if (type == EM_GENERALTAG.TAG_GENERALSOUL)
            {
                m_lblTishi.alpha = 1;
                m_goHide.SetActiveRecursively(false);
                m_goInfo.transform.localPosition = new Vector3(0, 39.6f, 0);
                m_sprHidebg2.transform.localPosition = new Vector3(-215, 151, 1);
                m_sprHidebg2.transform.localScale = new Vector3(505, 485.5f, 0);
                m_goTuPo.transform.localPosition = new Vector3(32.9f, -235f, 0f);
                m_goZhaoMu.transform.localPosition = new Vector3(377.8f, -235f, 0f);
            }
        }
    }

	public void Roll(int dir)
	{
		// A dir of 0 goes back a page, and any other value goes forward. Both are clamped to the
		// range 1 to m_iPageTotalNum. The highlight is reapplied because slot ids change with the
		// page.
		if (dir == 0)
		{
            m_iCurPageNum = m_iCurPageNum > 1 ? --m_iCurPageNum : 1;
		}
		else
		{
            m_iCurPageNum = m_iCurPageNum < m_iPageTotalNum ? ++m_iCurPageNum : m_iPageTotalNum;
		}

		UpdateItemData();
        SetSelectUI(s_iCurSelId);
	}

    private void CheckRollColor()
    {
        // The first page disables the up button, and the last page disables the down button. With
        // a single page, both are disabled.
        if (m_iCurPageNum == 1)
        {
            m_sprRollUp.color = Color.gray;
            m_sprRollUp.transform.parent.collider.enabled = false;
        }
        else
        {
            m_sprRollUp.color = Color.white;
            m_sprRollUp.transform.parent.collider.enabled = true;
        }

        if (m_iCurPageNum == m_iPageTotalNum)
        {
            m_sprRollNext.color = Color.gray;
            m_sprRollNext.transform.parent.collider.enabled = false;
        }
        else
        {
            m_sprRollNext.color = Color.white;
            m_sprRollNext.transform.parent.collider.enabled = true;
        }
    }

	public void UpdateItemData()
	{
        // Does nothing while the board is inactive, so callers need to refresh again after showing
        // it.
        if (!gameObject.active)
            return;
        // Example: page 3 gives a start of 32. The clamp covers a page number below 1.
        int selStartIdx = (m_iCurPageNum - 1) * m_iItemNum;
        if (selStartIdx < 0) selStartIdx = 0;
        if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL || m_eCurParOrSoulTag == EM_GENERALTAG.TAG_TEAM)
        {
            // Page 1 of the general list puts the player in slot 0, with its breakthrough level
            // and no partner state flags.
            if (m_iCurPageNum == 1)
            {
                m_UpObjList[0].m_iGeneralId = -1;
                m_UpObjList[0].gameObject.SetActiveRecursively(true);
                m_UpObjList[0].m_sprHead.spriteName = MusterBroad.GetHeadImgName(GameMain.m_sGameMain.m_Me.GetHead());
                m_UpObjList[0].m_sprHead.alpha = 1f;
                m_UpObjList[0].m_iPinJie = 0;
                m_UpObjList[0].SetNum(1, GameMain.m_sGameMain.m_Me.m_PlayerData.m_iBreakThroughLevel);
                m_UpObjList[0].SetPartnerState(0, 0, 0);
            }

            // Slot i shows sorted entry (i-1)+start. On page 2, slot 0 shows entry 15 and slot 15
            // shows entry 30. This matches the +1 shift in SelectPartner. Placeholders with id 0
            // are drawn like entries, and slots past the end of the list are hidden and set to id
            // 0.
            for (int i = m_iCurPageNum == 1 ? 1 : 0; i < m_UpObjList.Count; ++i)
            {
                m_UpObjList[i].gameObject.SetActiveRecursively(true);
                if (i - 1 < m_GenListSort.Count - selStartIdx)
                {
                    m_UpObjList[i].m_iGeneralId = m_GenListSort[(i - 1) + selStartIdx].m_iGeneralId;
                    m_UpObjList[i].m_eZhaoMuState = EM_GeneralState.STATE_OPEN;
                    m_UpObjList[i].SetPartnerState(m_GenListSort[(i - 1) + selStartIdx].m_byIsArrange, m_GenListSort[(i - 1) + selStartIdx].m_bIsYuHua, m_GenListSort[(i - 1) + selStartIdx].m_bIsHuFa);
                    m_UpObjList[i].m_iPinJie = m_GenListSort[(i - 1) + selStartIdx].m_iPinJie;
                    m_UpObjList[i].m_sprHead.spriteName = m_GenListSort[(i - 1) + selStartIdx].m_sHeadImg;
                    m_UpObjList[i].m_sprHead.alpha = 1f;
                    m_UpObjList[i].SetNum(1, m_GenListSort[(i - 1) + selStartIdx].m_iBreakThroughLevel);
                }
                else
                {
                    m_UpObjList[i].m_iGeneralId = 0;
                    m_UpObjList[i].gameObject.SetActiveRecursively(false);
                }
            }
        }
        else if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL)
        {
            // Soul pages have no player slot, so slot i maps to entry i+start. Head alpha and the
            // count come from BreakThroughManager. Slots past the end are hidden but keep their
            // previous id.
            for (int i = 0; i < m_UpObjList.Count; ++i)
            {
                if (i < m_GenSoulListSort.Count - selStartIdx)
                {
                    m_UpObjList[i].gameObject.SetActiveRecursively(true);
                    m_UpObjList[i].m_iGeneralId = m_GenSoulListSort[i + selStartIdx].m_iGeneralId;
                    m_UpObjList[i].m_eZhaoMuState = EM_GeneralState.STATE_CLOSE;
                    m_UpObjList[i].m_sprYiChuZhan.alpha = 0f;
                    m_UpObjList[i].m_iPinJie = m_GenSoulListSort[i + selStartIdx].m_iPinJie;
                    m_UpObjList[i].m_sprHead.spriteName = m_GenSoulListSort[i + selStartIdx].m_sHeadImg;
                    m_UpObjList[i].m_sprHead.alpha = BreakThroughManager.Get().CheckSoulState(m_UpObjList[i].m_iGeneralId);
                    m_UpObjList[i].SetNum(0, BreakThroughManager.Get().CheckSoulCount(m_UpObjList[i].m_iGeneralId));
                }
                else
                {
                    m_UpObjList[i].gameObject.SetActiveRecursively(false);
                }
            }
        }

		

        m_lblPageNum.text = m_iCurPageNum + "/" + m_iPageTotalNum;

        CheckRollColor();
	}

    public void ChangeArrangeInfo()
    {
        // With an empty arrange list, neither the sort nor the arrangement slots are touched.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList.Count == 0)
        {
            return;
        }

        UpdateSort(true);

        // Copies the first four arrange ids into the four slots, so the list needs at least four
        // entries. Any non-zero id must exist in m_GeneralDic, or the indexer throws.
        for (int i = 0; i < m_DownObjList.Count; i++)
        {
            m_DownObjList[i].m_iGeneralId = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList[i];
            if (m_DownObjList[i].m_iGeneralId != 0)
            {
                m_DownObjList[i].m_sprHead.spriteName = m_GeneralDic[m_DownObjList[i].m_iGeneralId].m_sHeadImg;
                m_DownObjList[i].m_sprHead.alpha = 1f;
                m_DownObjList[i].m_iPinJie = m_GeneralDic[m_DownObjList[i].m_iGeneralId].m_iPinJie;
            }
            else
            {
                m_DownObjList[i].m_sprHead.alpha = 0f;
                m_DownObjList[i].m_iPinJie = 0;
            }
            

        }
    }

    public void UpdateSort(bool isReset = true)
    {
        m_GenListSort.Clear();
        foreach (int item in m_GeneralDic.Keys)
        {
            m_GenListSort.Add(m_GeneralDic[item]);
        }

        // Owned partners are sorted before the placeholders are appended, so placeholders always
        // stay at the end. GetObjById relies on this when it stops at the first id 0.
        m_GenListSort.Sort(GenSort);



        m_GenSoulListSort.Clear();
        foreach (int item in m_GeneralSoulDic.Keys)
        {
            m_GenSoulListSort.Add(m_GeneralSoulDic[item]);
        }

        // One placeholder is added for each general_main row the player doesn't own. For example,
        // 40 rows and 12 partners give 28 placeholders.
        int num = m_Table.GetIniCount();

        if (m_GeneralDic.Count < num)
        {
            for (int i = 0; i < num - m_GeneralDic.Count; i++)
            {
                DataGeneral temp = new DataGeneral();
                temp.m_iGeneralId = 0;
                temp.m_sHeadImg = "wenhao";
                temp.m_iBreakThroughLevel = 0;
                m_GenListSort.Add(temp);
            }
        }

        m_GenSoulListSort.Sort(GenSoulSort);
        
        CalculateTotalPage();
        UpdateItemData();
        // Finishes by reselecting s_iCurSelId, so the page moves to where the current selection
        // now sorts.
        SelectPartner(s_iCurSelId);
    }

    /// <summary>
    /// Descending order: arranged partners first, then higher m_iPinJie, higher level, and higher
    /// attack power. List.Sort is unstable, so full ties can come out in any order.
    /// </summary>
    private int GenSort(DataGeneral x, DataGeneral y)
    {
        if (x.m_byIsArrange > y.m_byIsArrange)
            return -1;
        else if (x.m_byIsArrange < y.m_byIsArrange)
            return 1;


        if (x.m_iPinJie > y.m_iPinJie)
            return -1;
        else if (x.m_iPinJie < y.m_iPinJie)
            return 1;

        if (x.m_i16CurLevel > y.m_i16CurLevel)
            return -1;
        else if (x.m_i16CurLevel < y.m_i16CurLevel)
            return 1;

        if (x.m_iAttackPower > y.m_iAttackPower)
            return -1;
        else if (x.m_iAttackPower < y.m_iAttackPower)
            return 1;

        return 0;
    }

    /// <summary>
    /// Descending by m_iPinJie and then by soul count. Ties have no fixed order.
    /// </summary>
    private int GenSoulSort(DataGeneral x, DataGeneral y)
    {        
        if (x.m_iPinJie > y.m_iPinJie)
            return -1;
        else if (x.m_iPinJie < y.m_iPinJie)
            return 1;
        if (x.m_iCurGeneralSoulCnt > y.m_iCurGeneralSoulCnt)
            return -1;
        else if (x.m_iCurGeneralSoulCnt < y.m_iCurGeneralSoulCnt)
            return 1;

        return 0;
    }

    private void CalculateTotalPage()
    {
        // Every recalculation also resets the current page to 1. The team tag changes neither
        // branch, so it keeps the previous total.
        m_iCurPageNum = 1;

        if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
        {
            // A ceiling of (count + 1) / 16, where the +1 is the player slot. For example, 31
            // entries give 32/16 = 2 pages, and 32 entries give 33 slots, which is 3 pages.
            m_iPageTotalNum = (m_GenListSort.Count + 1) % m_iItemNum == 0 ? (m_GenListSort.Count + 1) / m_iItemNum : (m_GenListSort.Count + 1) / m_iItemNum + 1;
        }
        else if (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL)
        {
            // An empty soul list still reports one page, so the page label reads 1/1.
            if (m_GenSoulListSort.Count == 0)
            {
                m_iPageTotalNum = 1;
            }
            else
            {
                m_iPageTotalNum = (m_GenSoulListSort.Count) % m_iItemNum == 0 ? (m_GenSoulListSort.Count) / m_iItemNum : (m_GenSoulListSort.Count) / m_iItemNum + 1;
            }
        }
    }

    public void SetShangXiaZhen()
    {
		// Only owned partners can be arranged. The player and souls do nothing here.
		if (!m_GeneralDic.ContainsKey(s_iCurSelId))
		{
			return ;
		}
		
        // An unarranged partner is being arranged. It is refused while in the HuFa or YuHua state.
        if (m_GeneralDic[s_iCurSelId].m_byIsArrange != 1 )
        {
			if (m_GeneralDic[s_iCurSelId].m_bIsHuFa == 1 || m_GeneralDic[s_iCurSelId].m_bIsYuHua == 1)
			{
				ScreenFlowWordMgr.Get().Add(10568);///< 此状态下不能操作";
				return ;
			}

            // Two slots are usable by default, three if ModuleCell.IsNeed(23) is false, and four
            // if ModuleCell.IsNeed(25) is false. The second check overrides the first regardless
            // of its result. OpenBox uses the same conditions for slots 2 and 3.
            int startNum = 2;
            bool isOpen1 = !ModuleCell.IsNeed(23);
            bool isOpen2 = !ModuleCell.IsNeed(25);
			
            if (isOpen1)
            {
                startNum = 3;
            }
            if (isOpen2)
            {
                startNum = 4;
            }


            bool isAdd = false;

            // Only the usable slots are scanned for an empty one (id 0). If all are filled, text
            // 25021 is shown and nothing is sent.
            for (int i = 0; i < startNum; i++)
            {
                if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList[i] == 0)
                {
                    isAdd = true;
                    break;
                }

            }

            if (!isAdd)
            {
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(25021), 0);
                return ;
            }

            SendDispatchSoldiersMsg msg = new SendDispatchSoldiersMsg();
            msg.m_GeneralID = s_iCurSelId;
            // Index -1 is sent with the partner id, and no slot is chosen on this side.
            msg.m_index = -1;
            msg.Send();

            
        }
        else
        {
            // An arranged partner is removed by sending id 0 for the arrangement slot that holds
            // it. If no slot matches, index stays 0.
            int index = 0;
			
            foreach (GeneralItem item in m_DownObjList)
            {
                if (item.m_iGeneralId == (s_iCurSelId))
                {
                    index = item.m_iIndex;
                    break;
                }
            }

            SendDispatchSoldiersMsg msg = new SendDispatchSoldiersMsg();
            msg.m_GeneralID = 0;
            msg.m_index = (byte)index;
            msg.Send();
        }
    }

	public void OpenBox()
	{
        // Shows arrangement slots 2 and 3 only under the same ModuleCell conditions that
        // SetShangXiaZhen uses for its usable slot count.
        if (!ModuleCell.IsNeed(23))
        {
			m_DownObjList[2].transform.localScale = Vector3.one;
        }
        else
        {
			m_DownObjList[2].transform.localScale = Vector3.zero;
        }

        if (!ModuleCell.IsNeed(25))
        {
			m_DownObjList[3].transform.localScale = Vector3.one;
        }
        else
        {
			m_DownObjList[3].transform.localScale = Vector3.zero;
        }
        	
	}


	public GameObject GetObjById(int id)
	{
		int idx = -1;
		// Searches the partner list, whatever the tab. Hitting a placeholder ends the search with
		// null, because placeholders follow every owned partner.
		for (int i = 0; i < m_GenListSort.Count; i++)
		{
			if (m_GenListSort[i].m_iGeneralId == 0)
			{
				return null;
			}
			
			if (m_GenListSort[i].m_iGeneralId == id)
			{
				
				idx = i;
				break;
			}	
		}
		
		if (idx == -1)
		{
			return null;
		}
		// The +1 accounts for the player slot. Index 14 gives 15/16+1 = page 1, and index 15 gives
		// page 2.
		m_iCurPageNum = (idx + 1) / m_iItemNum + 1;
		UpdateItemData();
		// SelectPartner repeats the page calculation for the active tab and selects the slot. The
		// matching slot object is then returned, or null if none is loaded.
		SelectPartner(id);
		
		for (int i = 0; i < m_UpObjList.Count; i++)
		{
			if (m_UpObjList[i].m_iGeneralId == id)
			{
				return m_UpObjList[i].gameObject;
			}
		}
		return null;
	}

    public void LookYuanDetial(bool isShow)
    {
        PartnerInfoManager.Get().Show(isShow, s_iCurSelId, m_eCurParOrSoulTag);
    }

    public void ShowInfoPanel(bool isShow, EM_GENERALTAG type = EM_GENERALTAG.TAG_GENERAL)
    {
        // The Yuan panel is always hidden, whether the info panel is shown or not.
        m_goInfo.SetActiveRecursively(isShow);
        m_goYuanPanel.SetActiveRecursively(false);
        if (isShow)
        {
            // Setting the tag runs the s_iCurTag setter, which in the normal open type shows all
            // tabs.
            s_iCurTag = (int)EM_GENERALTAG.TAG_GENERAL;
            if (PartnerInfoManager.Get().m_isOpen)
            {
                LookYuanDetial(false);
            }
            
            // Clamps the saved page to the current total. The total is then recomputed for the new
            // tab, and CalculateTotalPage sets the page back to 1 before UpdateItemData runs.
            m_iCurPageNum = m_infoSelPage < m_iPageTotalNum ? m_infoSelPage : m_iPageTotalNum;

            m_eCurParOrSoulTag = type;
             CalculateTotalPage();
            UpdateItemData();
            SetSelectUI(m_infoSelId);

            if (type == EM_GENERALTAG.TAG_GENERAL)
            {
                m_CheckPartner.isChecked = true;
            }
            else
            {
                m_CheckPartnerSoul.isChecked = true;
            }

            CheckSoulTag();
        }
        else
        {
            // When hiding, the current selection and page are saved so a later ShowInfoPanel(true)
            // can highlight them again.
            m_infoSelId = s_iCurSelId;
            m_infoSelPage = m_iCurPageNum;
        }

        m_EffectName = string.Empty;
    }

    public void ChangeTag3(int type)
    {
    }

    public void SendHuFa()
    {
		// A partner already in the HuFa, YuHua or arranged state is refused with text 10407.
		// Otherwise, a HuFaMsg is sent with the selected FaBao's guid and the zero-based partner
		// index plus one.
		if (m_GeneralDic[s_iCurSelId].m_bIsHuFa != 1 && m_GeneralDic[s_iCurSelId].m_bIsYuHua != 1 && m_GeneralDic[s_iCurSelId].m_byIsArrange != 1)
		{
			HuFaMsg mm=new HuFaMsg();
            mm.i8ItemID = FaBaoManager.Get().m_currentselectFaBao.m_guid;
            mm.i1Index = (byte)(FaBaoManager.Get().m_currparnterIndex + 1);
            mm.i4PartnerID = s_iCurSelId;
			
			mm.Send();
		}
		else
		{
			ScreenFlowWordMgr.Get().Add(10407);///< 此状态下不能操作";
			return ;
		}

        // The general window closes only after a message was sent. The refusal path returns before
        // this line.
        GeneralManager.Get().Show(false);
    }


    /// <summary>
    /// Assigned in Start from the player's data, so they are null until then, and every method that
    /// reads them needs Start to have run.
    /// </summary>
    private Dictionary<int, DataGeneral> m_GeneralDic;
    private Dictionary<int, DataGeneral> m_GeneralSoulDic;
}
