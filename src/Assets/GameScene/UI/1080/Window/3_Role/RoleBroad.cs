/*
 * Runs the role panel, which shows the player or one partner: stats, equipment slots, 3D model,
 * cooperation bonuses and skills. Start registers the panel with RoleManager, calls InitValue to
 * cache child widgets by hierarchy path, then loads the general_main and equipbase tables. A
 * selection flows from SetSelectObj to SetSelectData, which fans out to SetBaseData, SetEquipData
 * and SetModel; the role id -1 means the player, any other nonzero id is a key into the partner
 * dictionary, and 0 is ignored. ChangeYuanAndEquipTag switches between the equipment tabs, which
 * are handled by EquipManager, and the skill tab, which fills the Yuan and skill widgets for
 * m_iCurSelRoleId. Update redraws the player's equipment slots whenever m_bEQUListChange is raised
 * after initialisation.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Games.GlobeDefine;
public class RoleBroad : MonoBehaviour {
    /// <summary>
    /// Tab values double as indices into m_TagList, because InitValue adds the tags in this exact
    /// order; TagState depends on that.
    /// </summary>
    public enum EM_TAG
    {
        TAG_QiangHua,
        TAG_LianHua,
        TAG_Skill
    }
    UILabel m_lblName;
    UILabel m_lblPro;
    UILabel m_lblLevel;
    UILabel m_lblHp;
    UILabel m_lblAtt;
    UILabel m_lblDef;
    UILabel m_lblAnger;
    UILabel m_lblPower;

    UILabel m_lblTeamPower;
    UIFont m_TeamPowerFont;

    UILabel m_lblSkillName1;
    UILabel m_lblSkillName2;
    UILabel m_lblSkillAdd1;
    UILabel m_lblSkillAdd2;
    UILabel m_lblTishi;
    UISlicedSprite m_sprSkill1;
    UISlicedSprite m_sprSkill2;
    GameObject m_goAllSkill;
    GameObject m_goSkill2;

    /// <summary>
    /// These three lists are parallel, with four entries each: rows 0 to 2 are cooperation slots,
    /// and row 3 is the special weapon for a partner or the roar bonus for the player.
    /// </summary>
    List<UILabel> m_YuanNameList = new List<UILabel>();
    List<UISprite> m_YuaSprList = new List<UISprite>();
    List<UILabel> m_YuanList = new List<UILabel>();
    /// <summary>
    /// Five head items: index 0 is always the player (id -1), and indices 1 to 4 are filled by
    /// UpdatePartners from the arrange list.
    /// </summary>
    List<RoleHeadItem> m_PartnersList = new List<RoleHeadItem>();
    GameObject m_goYuan;

    List<Tag> m_TagList = new List<Tag>();

    GameObject m_goActiveSkill;

    /// <summary>
    /// Loaded in Start from general_main and read by partner id in SetYuanData, SetSkillData and
    /// UpdatePartners, so none of those may run before Start.
    /// </summary>
    private Table temp;
    private Table m_equipTable;
    /// <summary>
    /// -1 for the player, otherwise a partner id; only SetSelectData assigns it, and it is skipped
    /// when the id is 0.
    /// </summary>
    public int m_iCurSelRoleId;

    /// <summary>
    /// Update redraws the player's slots only when both flags are true, so a change raised before
    /// InitValue finishes waits until it does.
    /// </summary>
    public bool m_bEQUListChange;
    public bool m_bEQUListInitComplete;
    /// <summary>
    /// Five BagItemBroad slots in child order item0 to item4; an equipped Item's index field
    /// selects its slot.
    /// </summary>
    public ArrayList m_EquipList = new ArrayList();
    /// <summary>
    /// InitValue requires at least five entries here: entry 0 gets the first background colour and
    /// entries 1 to 4 get the second.
    /// </summary>
    public List<UISprite> m_PubList = new List<UISprite>();
    UISprite m_FaBaoSprite;
    /// <summary>
    /// Selection marker, created lazily on the first SetSelectObj and then moved between heads.
    /// </summary>
    GameObject m_SelGO;

    void Start()
    {
        // Registration comes first so RoleManager can reach this panel; InitValue must run before
        // the guide registrations below, because they index m_EquipList and m_PartnersList, which
        // it fills.
        RoleManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(RoleManager.Get());
        InitValue();
        // Sets the shared font and size 22 on every child that handles these messages;
        // DontRequireReceiver stops children without a handler from raising errors.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
        // The team power label gets back the font that InitValue saved before the broadcast
        // overwrote it.
        m_lblTeamPower.font = m_TeamPowerFont;
        m_lblTeamPower.transform.localScale = new Vector3(18,18,1);
        // The tables are loaded after InitValue, so InitValue itself must not read temp or
        // m_equipTable.
        temp = TableManager.Get().GetTableFrom("general_main");
        m_equipTable = TableManager.Get().GetTableFrom("equipbase");
        if(EquipManager.Get().m_EquipBroad != null)
        {
            // Docks the equipment panel under the Tag node at a fixed offset, so it shows inside
            // this window.
            EquipManager.Get().m_EquipBroad.transform.parent = gameObject.transform.FindChild("Tag");
            EquipManager.Get().m_EquipBroad.transform.localPosition = new Vector3(18,-18,0);
        }
        //新手引导
        NewComerGuideManager.Get().m_Dic[12].Add(3, (m_EquipList[0] as BagItemBroad).gameObject);
        NewComerGuideManager.Get().m_Dic[12].Add(7, transform.FindChild("Button(close)").gameObject);
        NewComerGuideManager.Get().m_Dic[22].Add(3, m_PartnersList[1].gameObject);
        NewComerGuideManager.Get().m_Dic[22].Add(4, (m_EquipList[1] as BagItemBroad).gameObject);
        NewComerGuideManager.Get().m_Dic[22].Add(7, transform.FindChild("Button(close)").gameObject);
        NewComerGuideManager.Get().m_Dic[24].Add(3, m_PartnersList[3].gameObject);
        NewComerGuideManager.Get().m_Dic[24].Add(4, (m_EquipList[0] as BagItemBroad).gameObject);
        NewComerGuideManager.Get().m_Dic[24].Add(7, transform.FindChild("Button(close)").gameObject);
        NewComerGuideManager.Get().m_Dic[26].Add(3, (m_EquipList[0] as BagItemBroad).gameObject);
        NewComerGuideManager.Get().m_Dic[26].Add(8, transform.FindChild("Button(close)").gameObject);

        // Shown only once every widget, table and guide step is in place.
        RoleManager.Get().Show(true);
    }
    void InitValue()
    {
        m_lblName = transform.FindChild("Label(name)").GetComponent<UILabel>();
        m_lblPro = transform.FindChild("Label(pro)").GetComponent<UILabel>();
        m_lblLevel = transform.FindChild("Label(level)").GetComponent<UILabel>();
        m_lblHp = transform.FindChild("Label(hp)").GetComponent<UILabel>();
        m_lblAtt = transform.FindChild("Label(att)").GetComponent<UILabel>();
        m_lblDef = transform.FindChild("Label(def)").GetComponent<UILabel>();
        m_lblAnger = transform.FindChild("Label(anger)").GetComponent<UILabel>();
        m_lblPower = transform.FindChild("Label(power)").GetComponent<UILabel>();

        m_sprSkill1 = transform.FindChild("Tag/Yuan/Skill/Sprite (skill1)").GetComponent<UISlicedSprite>();
        m_sprSkill2 = transform.FindChild("Tag/Yuan/Skill/two/Sprite (skill2)").GetComponent<UISlicedSprite>();
        m_lblTeamPower = transform.FindChild("TeamPower/Label").GetComponent<UILabel>();
        // Cached before Start's font broadcast, so the team power label can keep its own font.
        m_TeamPowerFont = m_lblTeamPower.font;
        m_lblSkillName1 = transform.FindChild("Tag/Yuan/Skill/Label(Skill-name1)").GetComponent<UILabel>();
        m_lblSkillName2 = transform.FindChild("Tag/Yuan/Skill/two/Label(Skill-name2)").GetComponent<UILabel>();
        m_lblSkillAdd1 = transform.FindChild("Tag/Yuan/Skill/Label(Skill-add1)").GetComponent<UILabel>();
        m_lblSkillAdd2 = transform.FindChild("Tag/Yuan/Skill/two/Label(Skill-add2)").GetComponent<UILabel>();

        m_Texture = transform.FindChild("Model").GetComponent<UITexture>();
        m_goAllSkill = transform.FindChild("Tag/Yuan/Skill").gameObject;
        m_goSkill2 = transform.FindChild("Tag/Yuan/Skill/two").gameObject;

        m_goActiveSkill = transform.FindChild("Tag/Yuan/Skill/two/Button(jihuo)").gameObject;

        m_goYuan = transform.FindChild("Tag/Yuan").gameObject;
        m_lblTishi = transform.FindChild("Tag/Yuan/Label").GetComponent<UILabel>();

        m_FaBaoSprite = transform.FindChild("Equip/Button(fabao)/Sprite (genghuanfabao)").GetComponent<UISprite>();

        // The three tags are appended in EM_TAG order, which keeps m_TagList[(int)tag] valid.
        Tag tag = new Tag();
        tag.type = (int)EM_TAG.TAG_QiangHua;
        tag.m_Checkmark = transform.FindChild("Tag/hehe/Checkbox(qianghua)/Checkmark").GetComponent<UISprite>();
        tag.m_Checkmark2 = transform.FindChild("Tag/hehe/Checkbox(qianghua)/SlicedSprite (tag2)").GetComponent<UISprite>();
        m_TagList.Add(tag);

        tag = new Tag();
        tag.type = (int)EM_TAG.TAG_LianHua;
        tag.m_Checkmark = transform.FindChild("Tag/hehe/Checkbox(lianhua)/Checkmark").GetComponent<UISprite>();
        tag.m_Checkmark2 = transform.FindChild("Tag/hehe/Checkbox(lianhua)/SlicedSprite (tag2)").GetComponent<UISprite>();
        m_TagList.Add(tag);
        // The lianhua checkbox (parent of the checkmark) becomes step 4 of guide 26; this runs
        // before Start adds steps 3 and 8 to the same guide.
        NewComerGuideManager.Get().m_Dic[26].Add(4, tag.m_Checkmark.transform.parent.gameObject);
        tag = new Tag();
        tag.type = (int)EM_TAG.TAG_Skill;
        tag.m_Checkmark = transform.FindChild("Tag/hehe/Checkbox(juese)/Checkmark").GetComponent<UISprite>();
        tag.m_Checkmark2 = transform.FindChild("Tag/hehe/Checkbox(juese)/SlicedSprite (tag2)").GetComponent<UISprite>();
        m_TagList.Add(tag);

        foreach (UISprite SelfSprite in m_PubList)
        {
            SelfSprite.atlas = GameUI.Get().m_PubBGAtlas;
        }
        m_PubList[0].color = GameUI.Get().m_BGColor1;
        for (int i = 1; i < 5; ++i)
        {
            m_PubList[i].color = GameUI.Get().m_BGColor2;
        }

        // Child names run from 1 to 4, so list index i-1 holds Label i and Sprite i.
        for (int i = 1; i <= 4; ++i)
        {
            UILabel label = transform.FindChild("Tag/Yuan/YuanDetail/Label" + i).GetComponent<UILabel>();
            m_YuanNameList.Add(label);

            label = transform.FindChild("Tag/Yuan/YuanPanel/Label" + i).GetComponent<UILabel>();
            m_YuanList.Add(label);

            UISprite sprite = transform.FindChild("Tag/Yuan/YuanDetail/Sprite" + i).GetComponent<UISprite>();
            m_YuaSprList.Add(sprite);
        }

        for (int i = 0; i < 5; ++i)
        {
            RoleHeadItem item = transform.FindChild("Heads/head" + i).GetComponent<RoleHeadItem>();
            m_PartnersList.Add(item);
        }
        // Head 0 is fixed to the player: id -1 and the player's own head image.
        m_PartnersList[0].m_iID = -1;
        m_PartnersList[0].m_sprHead.spriteName = MusterBroad.GetHeadImgName(GameMain.m_sGameMain.m_Me.GetHead());

        for (int i = 0; i < 5; ++i)
        {
            BagItemBroad bib = transform.FindChild("Equip/item" + i).GetComponent<BagItemBroad>();
            m_EquipList.Add(bib);
        }

        // Slot index is the item type's integer value minus 8; for example, a type whose value is
        // 8 maps to slot 0.
        for (int i = 0; i < m_EquipList.Count; ++i)
        {
            (m_EquipList[i] as BagItemBroad).m_index = ((int)(m_EquipList[i] as BagItemBroad).itemType) - 8;
        }
        // If the player already wears equipment, the first Update fills the slots.
        if (GameMain.m_sGameMain.m_Me.m_ItemList[0].Count > 0)
        {
            m_bEQUListChange = true;
        }
        BagItemMsg.personForMsg = gameObject;

        // Raised last, so Update cannot call RefreshEQUList before the slot list exists.
        m_bEQUListInitComplete = true;

        foreach (RoleHeadItem item in m_PartnersList)
        { 
            item.m_sprHeadSel.alpha = 0;
        }
        UILabel lbl = transform.FindChild("BG/Label").GetComponent<UILabel>();
        lbl.text = GameUI.Get().GetDicText(10573);          //角色装备
        lbl = transform.FindChild("Tag/Yuan/Label").GetComponent<UILabel>();
        lbl.text = GameUI.Get().GetDicText(10572);         //元素
        lbl = transform.FindChild("Tag/Yuan/Skill/Label(1)").GetComponent<UILabel>();
        lbl.text = GameUI.Get().GetDicText(10612);         //技能1
        lbl = transform.FindChild("Tag/Yuan/Skill/two/Label(2)").GetComponent<UILabel>();
        lbl.text = GameUI.Get().GetDicText(10613);         //技能2
        

    }

    UITexture m_Texture;
    void Update()
    {
        if (m_bEQUListChange && m_bEQUListInitComplete)
        {
            RefreshEQUList();
            // Cleared after the redraw, so each raised flag produces one refresh.
            m_bEQUListChange = false;
        }
    }

	/// <summary>
	/// SetSelectObj forces the QiangHua tab, so the next line then restores the tab stored in
	/// RoleManager.
	/// </summary>
	public void Reset()
	{
        SetSelectObj(-1);
        ChangeYuanAndEquipTag(RoleManager.Get().m_CurTag);
        UpdatePartners();
        RefreshEQUList();
        TagState();
	}

    /// <summary>
    /// Always redraws from the player's equipped items (item list 0), whatever role is selected.
    /// </summary>
    void RefreshEQUList()
    {
        ArrayList equList = GameMain.m_sGameMain.m_Me.m_ItemList[0];
        foreach (BagItemBroad bib in m_EquipList)
        {
            bib.clear();
            // m_index is recomputed after clear(), so every slot keeps its type-based index.
            bib.m_index = ((int)bib.itemType) - 8;
        }
        foreach (Item item in equList)
        {
            (m_EquipList[item.index] as BagItemBroad).Refresh(item);
        }
    }

    /// <summary>
    /// Switches to the QiangHua tab, places the selection marker on the head whose id matches, and
    /// loads that role's data. If no head matches, the marker stays where it was.
    /// </summary>
    public void SetSelectObj(int roleId)
    {
        ChangeYuanAndEquipTag(EM_TAG.TAG_QiangHua);
        Transform trans = null;
        foreach (RoleHeadItem item in m_PartnersList)
        {
            if (roleId == item.m_iID)
            {
                trans = item.transform;
                break;
            }
        }

        if (m_SelGO == null)
        {
            m_SelGO = SelectAnimation.Get().CreateSelcetObj();
        }

        if (m_SelGO != null && trans != null)
        {
            m_SelGO.transform.parent = trans;
            m_SelGO.transform.localScale = Vector3.one;

            // The z offset of -2 places the marker in front of the head sprite.
            m_SelGO.transform.localPosition = new Vector3(0, 0, -2);
        }

        if (EquipManager.Get().m_EquipBroad != null)
        {
            EquipManager.Get().m_EquipBroad.Clear();
        }

        // The player's data is always local, so it is shown directly.
        if (roleId == -1)
        {
            SetSelectData(roleId);
        }
        else
        {
            Dictionary<int, DataGeneral> dataDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
            if (dataDic.ContainsKey(roleId))
            {
                // A partner with profession 0 has only partial data, so details are requested from
                // the server (type 1) and nothing is drawn yet; an id missing from the dictionary
                // does nothing.
                if (dataDic[roleId].m_iPro == 0)//只获得少量协同者信息，如果没有职业则发消息获取
                {
                    new SendPartnerInfoMsg { m_iPartnerId = roleId, m_type = 1 }.Send();
                }
                else
                {
                    SetSelectData(roleId);
                }
            }
        }
    }

    /// <summary>
    /// Id 0 is ignored; passing isRefrashModel false updates the labels and slots without
    /// rebuilding the 3D model.
    /// </summary>
    public void SetSelectData(int roleId, bool isRefrashModel = true)
    {
        if (roleId == 0)
        {
            return;
        }
        m_iCurSelRoleId = roleId;

        // Team power is redrawn on every selection, whichever role is chosen.
        m_lblTeamPower.text = GeneralBroad.GetTeamPower().ToString();
        SetBaseData(roleId);
        SetEquipData(roleId);
        if (isRefrashModel)
        {
            SetModel(roleId);
        }
    }

    public void SetModel(int roleId)
    {
        // The model render ratio is derived from the texture's on-screen scale, with a fixed
        // factor of 1.2.
        UICharacterManager.Get().setRatio(m_Texture.transform.localScale.x, m_Texture.transform.localScale.y,1.2f);
        if (roleId == -1)
        {
            m_Texture.material = UICharacterManager.Get().getMe(GameMain.m_sGameMain.m_Me.GetGUID());
        }
        else
        {
            // Indexes the dictionary directly, so the id must already be present.
            m_Texture.material = UICharacterManager.Get().getGeneralByIDForWenGuo(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId]);
        }
    }

    public void SetBaseData(int roleId)
    { 
        
        if(roleId == 0)
        {
            return;
        }

        if (roleId == -1)
        {
            DataRole data = GameMain.m_sGameMain.m_Me.m_PlayerData;
            m_lblName.text = data.m_Name;
            // The player's class goes through GetProfessionName; a partner's profession is read
            // from the general_type_name table instead.
            m_lblPro.text = GetProfessionName(data.m_Class);
            m_lblLevel.text = data.m_Level.ToString();
            m_lblHp.text = data.m_MaxHp.ToString();
            m_lblAnger.text = data.m_Roar.ToString();
            m_lblAtt.text = data.m_PhyAttack.ToString();
            m_lblDef.text = data.m_PhyDefense.ToString();
            m_lblPower.text = data.m_AttackPower.ToString();
        }
        else
        {
            Dictionary<int, DataGeneral> dataDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
            m_lblName.text = dataDic[roleId].m_sName;
            m_lblPro.text = GetPartnerProName(dataDic[roleId].m_iPro);
            m_lblLevel.text = dataDic[roleId].m_i16CurLevel.ToString();
            m_lblHp.text = dataDic[roleId].m_iMaxHp.ToString();
            m_lblAnger.text = dataDic[roleId].m_iRoar.ToString();
            m_lblAtt.text = dataDic[roleId].m_iAttack.ToString();
            m_lblDef.text = dataDic[roleId].m_iDefense.ToString();
            m_lblPower.text = dataDic[roleId].m_iAttackPower.ToString();
        }
    }

    /// <summary>
    /// Fills the four Yuan rows. For a partner, rows 0 to 2 are cooperation bonuses read from
    /// columns 1mate* to 3mate* of general_main, and row 3 is the special weapon bonus; for the
    /// player, all four rows show the player's Yuan stat bonuses.
    /// </summary>
    public void SetYuanData(int roleId)
    {
        if (roleId == 0)
        {
            return;
        }

        if (roleId != -1)
        {
            //set 充能
            for (int i = 0; i < 3; ++i)
            {
                m_YuaSprList[i].alpha = 1;
                string name = temp.GetIniData(roleId.ToString(), (i + 1) + "mateName");
                string eff = temp.GetIniData(roleId.ToString(), (i + 1) + "mateEff");
                // The table value is a fraction shown as a percent; for example, 0.15 becomes 15%.
                double value = Convert.ToDouble(temp.GetIniData(roleId.ToString(), (i + 1) + "mateValue"));
                m_YuanNameList[i].text = name + ":" + GetEff(eff) + (value * 100) + "%"; 

                // A name of "0" marks an empty slot, so its icon and text are hidden.
                if (name == "0")
                {
                    m_YuaSprList[i].alpha = 0;
                    m_YuanNameList[i].text = string.Empty;
                }
                Dictionary<int, DataGeneral> dataDic = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
                // Flag 1 means the cooperation is active (white); any other value shows it
                // inactive (gray).
                if (dataDic[roleId].m_byCooperateFlag[i] == 1)
                {
                    m_YuanNameList[i].color = Color.white;
                    m_YuanList[i].color = Color.white;
                }
                else
                {
                    m_YuanNameList[i].color = Color.gray;
                    m_YuanList[i].color = Color.gray;
                }
            }

            //set 协同者
            for (int i = 0; i < 3; ++i)
            {
                // Reads by m_iCurSelRoleId rather than roleId; the two are equal when this is
                // called from ChangeYuanAndEquipTag.
                string partners = temp.GetIniData(m_iCurSelRoleId.ToString(), (i + 1) + "mateID");
                if (partners == "0")
                {
                    m_YuanList[i].text = string.Empty;
                }
                else
                {
                    // Partner ids are separated by ';' and their names are joined with "、". The
                    // Substring call drops the trailing separator, so "101;102" yields
                    // "NameA、NameB".
                    string[] strs = partners.Split(';');
                    string names = string.Empty;
                    for (int j = 0; j < strs.Length; ++j)
                    {
                        names += temp.GetIniData(strs[j].ToString(), "name") + "、";
                    }
                    names = names.Substring(0, names.Length - 1);
                    m_YuanList[i].text = string.Format(GameUI.Get().GetDicText(10282), names);
                    
                    // If the slot's name row was emptied above because its name was "0", its
                    // partner line is emptied too.
                    if (m_YuanNameList[i].text == string.Empty) 
                    {
                        m_YuanList[i].text = string.Empty;
                    }
                }
            }

            //装备神器加成
            {
                // luckEquip holds an equipbase id, whose name is shown with the bonus effect and
                // percent.
                string luckEquip = temp.GetIniData(roleId.ToString(), "luckEquip");
                string name = m_equipTable.GetIniData(luckEquip, "name");
                string eff = temp.GetIniData(roleId.ToString(), "equipEff");
                double value = Convert.ToDouble(temp.GetIniData(roleId.ToString(), "equipEffValue"));
                m_YuanNameList[3].text = GameUI.Get().GetDicText(10276) + name + "\n" + 
                                            GetEff(eff) + (value * 100) + "%";
                m_YuanList[3].text = string.Empty;
                if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId].m_byIsGetSpecialWeapon == 1)
                {
                    // The gold colour (1, 189/255, 0) marks a bonus that is in effect, here once
                    // the special weapon is owned.
                    m_YuanNameList[3].color = new Color(1, (float)(189.0 / 255.0), 0);
                }
                else
                {
                    m_YuanNameList[3].color = Color.gray;
                }
            }
        }
        else
        {
            // The player has no cooperation partners, so all four rows are lit and only the stat
            // bonus text is shown.
            for (int i = 0; i < 4; ++i)
            {
                m_YuaSprList[i].alpha = 1;
                m_YuanNameList[i].color = new Color(1, (float)(189.0 / 255.0), 0);
                m_YuanList[i].text = string.Empty;
            }
            m_YuanNameList[0].text = GameUI.Get().GetDicText(10277) + "+" + GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanHp; //生命值提升 + 百分比
            m_YuanNameList[1].text = GameUI.Get().GetDicText(10278) + "+" + GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanAtt; //物理攻击提升+百分比;
            m_YuanNameList[2].text = GameUI.Get().GetDicText(10279) + "+" + GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanDefe;
            m_YuanNameList[3].text = GameUI.Get().GetDicText(10280) + "+" + GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanRoar;
        }
    }

    /// <summary>
    /// Fills the skill tab. For a partner, skill 1 comes from the table and skill 2 from the
    /// partner data; for the player, the skill widgets are hidden and the hint label is shown.
    /// </summary>
    private void SetSkillData(int roleId)
    {
        if (roleId != -1)
        {
            m_lblTishi.alpha = 0;
            m_goAllSkill.SetActiveRecursively(true);

            // Skill id is base times 1000 plus level; for example, base 12 at level 5 gives 12005.
            int skill1 = Convert.ToInt32(temp.GetIniData(roleId.ToString(), "skill")) * 1000;
            skill1 += GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId].m_i16CurLevel;
            SkillAttr skillTable = SkillManager.Get().ReadFromSkillTable(skill1);
            if (skillTable != null)
            {
                m_lblSkillName1.text = skillTable.m_skillname;
                m_sprSkill1.atlas = ShortcutManager.S_SKILLATLAS;
                // If the atlas has no sprite with the skill's icon name, the fixed fallback icon
                // is used.
                if (m_sprSkill1.atlas.GetSprite(skillTable.m_iconname) == null)
                {
                    m_sprSkill1.spriteName = "11011";
                }
                else
                {
                    m_sprSkill1.spriteName = skillTable.m_iconname;
                }
                m_sprSkill1.alpha = 1;
            }

            int skill2 = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId].m_iSpecialSkillId;
            // Id 0 means there is no special skill, so the whole second block is collapsed by zero
            // scale.
            if (skill2 == 0)
            {
                m_goSkill2.transform.localScale = Vector3.zero;
            }
            else
            {
                m_goSkill2.transform.localScale = Vector3.one;
                SkillAttr sa2 = SkillManager.Get().ReadFromSkillTable(skill2);
                if (sa2 != null)
                {
                    m_lblSkillName2.text = sa2.m_skillname;
                    m_sprSkill2.atlas = ShortcutManager.S_SKILLATLAS;
                    if (m_sprSkill2.atlas.GetSprite(sa2.m_iconname) == null)
                    {
                        m_sprSkill2.spriteName = "11011";
                    }
                    else
                    {
                        m_sprSkill2.spriteName = sa2.m_iconname;
                    }
                    m_sprSkill2.alpha = 1;
                    string str = temp.GetIniData(roleId.ToString(), "skillEff");
                    double str1 = Convert.ToDouble(temp.GetIniData(roleId.ToString(), "skillEffValue"));
                    m_lblSkillAdd2.text = GetEff(str) + (str1 * 100) + "%";
                }
                else
                {
                    m_sprSkill2.alpha = 0;
                    m_lblSkillName2.text = string.Empty;
                    m_lblSkillAdd2.text = string.Empty;
                }

                //根据激活状态调整颜色
                if (GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId].m_byIsGetSpecialSkill == 1)
                {
                    m_lblSkillName2.color = new Color(1, (float)(189.0 / 255.0), 0);
                    m_sprSkill2.color = m_lblSkillAdd2.color = Color.white;
                    m_goActiveSkill.transform.localScale = Vector3.zero;
                }
                else
                {
                    m_sprSkill2.color = m_lblSkillName2.color = m_lblSkillAdd2.color = Color.gray;
                    m_goActiveSkill.transform.localScale = Vector3.one;
                }
            }
        }
        else
        {
            m_lblTishi.alpha = 1;
            m_goAllSkill.SetActiveRecursively(false);
            m_lblSkillName1.text = string.Empty;
            m_lblSkillName2.text = string.Empty;
            m_lblSkillAdd1.text = string.Empty;
            m_lblSkillAdd2.text = string.Empty;
        }
    }

    /// <summary>
    /// Clears all five slots first, so slots left over from the previous role are emptied. Partner
    /// items fill slots in list order, while player items go by their own index.
    /// </summary>
    public void SetEquipData(int roleId)
    {
        if (roleId == 0)
        {
            return;
        }
        int len;
        if (roleId != -1)
        {
            for (int i = 0; i < m_EquipList.Count; ++i)
            {
                (m_EquipList[i] as BagItemBroad).clear();
            }
            for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId].m_EquipList.Count; ++i)
            {
                (m_EquipList[i] as BagItemBroad).Refresh(GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId].m_EquipList[i] as Item);
            }
            len = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[roleId].m_EquipList.Count;
        }
        else
        {
            for (int i = 0; i < m_EquipList.Count; ++i)
            {
                (m_EquipList[i] as BagItemBroad).clear();
            }
            for (int i = 0; i < GameMain.m_sGameMain.m_Me.m_ItemList[0].Count; ++i)
            {
                (m_EquipList[(GameMain.m_sGameMain.m_Me.m_ItemList[0][i] as Item).index] as BagItemBroad).Refresh(GameMain.m_sGameMain.m_Me.m_ItemList[0][i] as Item);
            }
            len = GameMain.m_sGameMain.m_Me.m_ItemList[0].Count;
        }
        // Fewer than five equipped items shows the equip sprite, otherwise the replace sprite; for
        // example, 4 items gives zhuangbeifabao.
        m_FaBaoSprite.spriteName = len < 5 ? "zhuangbeifabao" : "genghuanfabao";
        // Resizes the sprite to its new image after the swap.
        m_FaBaoSprite.MakePixelPerfect();
        if(EquipManager.Get().m_EquipBroad != null)
        {
            EquipManager.Get().m_EquipBroad.Refresh();
        }
    }

    /// <summary>
    /// Maps effect codes "1" to "5" to their dictionary texts; any other code, including "0",
    /// yields an empty string.
    /// </summary>
    public static string GetEff(string type)
    {
        string str = string.Empty;
        switch (type)
        {
            case "1":
                str = GameUI.Get().GetDicText(10287);
                break;
            case "2":
                str = GameUI.Get().GetDicText(10288);
                break;
            case "3":
                str = GameUI.Get().GetDicText(10289);
                break;
            case "4":
                str = GameUI.Get().GetDicText(10290);
                break;
            case "5":
                str = GameUI.Get().GetDicText(10291);
                break;
        };
        return str;
    }

    /// <summary>
    /// Only classes 0 and 1 have names; every other id yields an empty string.
    /// </summary>
    public static string GetProfessionName(int ProfeID)
    {
        switch (ProfeID)
        {
            case 0:
                return GameUI.Get().GetDicText(14019);
            case 1:
                return GameUI.Get().GetDicText(14020);
            default:
                return string.Empty;
        }
    }

    //适用于协同者的职业 。
    static Table m_Table;
    public static string GetPartnerProName(int ProfeID)
    {
        if (m_Table == null)
        {
            m_Table = TableManager.Get().GetTableFrom("general_type_name");

        }
        return m_Table.GetIniData(ProfeID.ToString(), "name");
    }


    //查看元素详细信息
    void LookYuanDetial()
    {
        if (m_iCurSelRoleId == -1)
        {
            return;
        }

    }

    /// <summary>
    /// Lights the checkmarks of the chosen tab and clears the others. The equipment tabs hide the
    /// Yuan panel and pass the tab value to EquipManager as its scene type, but only if the
    /// equipment panel exists. The skill tab shows the Yuan panel, redraws skills and bonuses for
    /// the current role, and hides EquipManager.
    /// </summary>
    public void ChangeYuanAndEquipTag(EM_TAG Etype)
    {
        int type = (int)Etype;


        foreach (Tag tag in m_TagList)
        {
            if (tag.type == type)
            {
                tag.m_Checkmark.alpha = 1;
                tag.m_Checkmark2.alpha = 1;
            }
            else
            {
                tag.m_Checkmark.alpha = 0;
                tag.m_Checkmark2.alpha = 0;
            }
        }

        if (type == (int)EM_TAG.TAG_QiangHua || type == (int)EM_TAG.TAG_LianHua)
        {
            m_goYuan.SetActiveRecursively(false);

            if (EquipManager.Get().m_EquipBroad != null)
            {
                EquipManager.Get().m_ShowSceneType = type;
                EquipManager.Get().Show(true);
            }
        }
        else
        {
            m_goYuan.SetActiveRecursively(true);
            SetSkillData(m_iCurSelRoleId);
            SetYuanData(m_iCurSelRoleId);

            EquipManager.Get().Show(false);
        }
    }

    /// <summary>
    /// Packs the nonzero ids from the arrange list into heads 1 and up, then hides the rest; for
    /// example, arrange [0,105,0,107] gives head1=105 and head2=107, with heads 3 and 4 hidden.
    /// </summary>
    void UpdatePartners()
    {
        List<int> arrange = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralArrangeList;
        int index = 1;
        for (int i = 0; i < arrange.Count; ++i)
        {
            if (arrange[i] != 0)
            {
                m_PartnersList[index].gameObject.SetActiveRecursively(true);
                m_PartnersList[index].m_iID = arrange[i];
                m_PartnersList[index].m_sprHead.alpha = 1;
                // The head icon name comes from the partner's icon column in general_main.
                m_PartnersList[index].m_sprHead.spriteName = temp.GetIniData(arrange[i].ToString(), "icon");
                m_PartnersList[index].m_PinJie = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[arrange[i]].m_iPinJie;
                index++;
            }
        }
        for (int i = index; i < 5; ++i)
        {
            m_PartnersList[i].m_sprHead.alpha = 0;
            m_PartnersList[i].gameObject.SetActiveRecursively(false);
        }
    }
#region 宠物模块屏蔽
    /// <summary>
    /// Shows the LianHua and Skill tabs at full scale when module 26 is not needed, and collapses
    /// them to zero scale when it is.
    /// </summary>
    void TagState()
    {
        
        if (!ModuleCell.IsNeed(26))
        {
            m_TagList[(int)EM_TAG.TAG_LianHua].m_Checkmark.transform.parent.localScale = Vector3.one;
            m_TagList[(int)EM_TAG.TAG_Skill].m_Checkmark.transform.parent.localScale = Vector3.one;
           
        }
        else
        {
            m_TagList[(int)EM_TAG.TAG_LianHua].m_Checkmark.transform.parent.localScale = Vector3.zero;
            m_TagList[(int)EM_TAG.TAG_Skill].m_Checkmark.transform.parent.localScale = Vector3.zero;
        }
    }
#endregion

    /// <summary>
    /// The price entry depends on PinJie: value 4 uses the Jia price, anything else the Yi price.
    /// The entry's Description column holds the item_main key whose name goes into the confirm
    /// text.
    /// </summary>
    void ActiveSkill()
    {
        string inikey = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iCurSelRoleId].m_iPinJie == 4 ? "JiNengJieFengJiaPrice" : "JiNengJieFengYiPrice";
        Table table = TableManager.Get().GetTableFrom("globalconf");
        string value = table.GetIniData(inikey, "Value");
        string discription = table.GetIniData(inikey, "Description");
        Table tableItem = TableManager.Get().GetTableFrom("item_main");
        string name = tableItem.GetIniData(discription, "name");

        Deploy deploy = new Deploy();
        deploy.m_bIsFoibidOtherOperate = true;
        deploy.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(25029), name, value);
        deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
        deploy.m_sButText1 = GameUI.Get().GetDicText(25016);
        deploy.m_sButText2 = GameUI.Get().GetDicText(10283);
        // Only the second button is wired, to sure, which sends the activation request.
        deploy.m_Function2 = sure;
        Popbox2Manager.Get().Show(deploy);
    }

    void sure(bool s)
    {
        // Sends the request for the currently selected partner; the bool argument is not used.
        new SendActivePartnerSkillMsg { m_PartnerId = m_iCurSelRoleId }.Send();
    }

    /// <summary>
    /// Repaints only if the activated partner is still selected: base stats are redrawn, skill 2
    /// turns gold and white, and the activate button is collapsed.
    /// </summary>
    public void OpenSkillUI(int partnerid)
    {
        if (m_iCurSelRoleId == partnerid)
        {
            SetBaseData(m_iCurSelRoleId);
            m_lblSkillName2.color = m_lblSkillAdd2.color = new Color(1, (float)(189.0 / 255.0), 0);
            m_sprSkill2.color = Color.white;
            m_goActiveSkill.transform.localScale = Vector3.zero;
        }
    }
}
