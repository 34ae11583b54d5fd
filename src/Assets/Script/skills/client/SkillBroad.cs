/*
 * Builds and drives a two-panel skill board: a Fali panel placed on a 3x3 grid of preset anchor
 * transforms, and a Lianji panel placed in three columns of up to three entries each. Start
 * registers the board with SkillManager and lays out both grids from the "skilltree" table for the
 * player's class. It then feeds each of the player's skills through UpdateSkillData and opens the
 * panel named by SkillManager.m_tag. Every created entry is kept in m_allSkills so later updates
 * can find it by m_skillSpell. Each panel's current selection drives its detail labels, its
 * highlight frame and its learn button, while learning and shortcut changes are only sent as
 * messages.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SkillBroad : MonoBehaviour
{

    /// <summary>
    /// Fali entries in creation order. Start registers index 0 with the newcomer guide, so at least
    /// one must exist.
    /// </summary>
    [HideInInspector]
    public List<FaliSkillInfo> m_skillInfoFalis = new List<FaliSkillInfo>();
    [HideInInspector]
    public List<LianjiSkillInfo> m_skillLianjis = new List<LianjiSkillInfo>();
    [HideInInspector]
    public LianjiSkillInfo[] m_selectedLianjis = new LianjiSkillInfo[3];
    [HideInInspector]
    public List<SkillAttr> m_skillList;
    public Table m_skilltable;
    /// <summary>
    /// Replaced in Start by the "skilltree" table. Row keys have the form "a_b" with a and b in
    /// 1..3, and columns have the form "classN_pageP".
    /// </summary>
    public Table m_skilltreetable;
    [HideInInspector]
    public List<SkillInfo> m_allSkills = new List<SkillInfo>();

    public SkillInfo m_curFaliSkillInfo;
    public SkillInfo m_curLianjiSkillInfo;

    public GameObject m_FaliPanelObj;
    public GameObject m_LianjiPanelObj;
    public Transform m_FaliPivotTrans;
    public Transform[] m_LianjiColumns = new Transform[3];
    public Transform m_LianjiPivotTrans;

    public Transform m_FaliClickTrans;
    public Transform m_LianjiClickTrans;

    public FaliDetail m_FaliDetail;
    public LianjiDetail m_LianjiDetail;

    public UISlicedSprite line01Sprite;
    public UISlicedSprite line12Sprite;

    public UISprite FaliOperateBtnSprite;
    public UISprite LianjiOperateBtnSprite;
    public UILabel faliLearnCostLabel;
    public UILabel lianjiLearnCostLabel;

    /// <summary>
    /// The first Fali entry created. OpenFaliUI resets the selection to it each time the panel
    /// opens.
    /// </summary>
    private SkillInfo m_FaliFirstSkillInfo;

    /// <summary>
    /// Local position of the Lianji entry in column 1, row 1. Each further column adds
    /// m_LianjiSpace.x and each further row adds m_LianjiSpace.y, so column 2, row 3 lands at
    /// (-213.073, -124.2832).
    /// </summary>
    private Vector3 m_LianjiPivotV3 = new Vector3(-347.383f, 139.1168f, -1);
    private Vector2 m_LianjiSpace = new Vector2(134.31f, -131.7f);

    /// <summary>
    /// Nine anchors indexed (c-1)*3 + r-1. Each one needs child objects named "Label" and "Sprite".
    /// </summary>
    public List<Transform> m_TransLine = new List<Transform>();

    public List<UISprite> m_PubBgList = new List<UISprite>();
    public List<UISprite> m_PubTagList = new List<UISprite>();
    public List<UISprite> m_PubCloseList = new List<UISprite>();
    public List<UISprite> m_PubXianList = new List<UISprite>();

    /// <summary>
    /// Needs at least ShortcutManager.iShortcutCount entries, because FaliShortcutRefresh indexes
    /// that many.
    /// </summary>
    public List<ShortcutInfo> m_faliShortcutList = new List<ShortcutInfo>();

    void Start()
    {
        // Registered first so that SkillManager can reach this board while the rest of Start runs.
        SkillManager.Get().m_skillBroad = this;
        GameUI.Get().m_GameList.Add(SkillManager.Get());
        m_skillList = GameMain.m_sGameMain.m_Me.m_Data.m_skillList;
        m_skilltreetable = TableManager.Get().GetTableFrom("skilltree");

        // Background sprites whose names contain 1, 2 or 3 get the second background colour, and
        // all others get the first.
        foreach (UISprite us in m_PubBgList)
        {
            us.atlas = GameUI.Get().m_PubBGAtlas;
            us.spriteName = "bg";
            if (us.name.Contains("1") || us.name.Contains("2") || us.name.Contains("3"))
            {
                us.color = GameUI.Get().m_BGColor2;
            }
            else
            {
                us.color = GameUI.Get().m_BGColor1;
            }
        }
        foreach (UISprite us in m_PubTagList)
        {
            us.atlas = GameUI.Get().m_PubBGAtlas;
            us.spriteName = "tag1";
            us.MakePixelPerfect();
        }
        foreach (UISprite us in m_PubCloseList)
        {
            us.atlas = GameUI.Get().m_PubBGAtlas;
            us.spriteName = "guanbi";
            us.MakePixelPerfect();
        }
        foreach (UISprite us in m_PubXianList)
        {
            us.atlas = GameUI.Get().m_PubBGAtlas;
            us.spriteName = "fengexian";
            us.MakePixelPerfect();
        }
        UISprite fBtnSprite = m_FaliClickTrans.GetComponent<UISprite>();
        // The highlight sprites borrow the atlas of a sprite found at a fixed path on the main
        // board. Each one loops through the frames prefixed "schong" at 8 frames per second.
        fBtnSprite.atlas = MainManager.Get().m_Broad.transform.FindChild("M_top/Map/Sprite (zuo)").GetComponent<UISprite>().atlas;
        fBtnSprite.transform.localScale = new Vector3(104, 104, 1);
        UISpriteAnimation fBtnAni = fBtnSprite.gameObject.AddComponent<UISpriteAnimation>();
        fBtnAni.framesPerSecond = 8;
        fBtnAni.namePrefix = "schong";
        UISprite lBtnSprite = m_LianjiClickTrans.GetComponent<UISprite>();
        lBtnSprite.atlas = fBtnSprite.atlas;
        lBtnSprite.transform.localScale = new Vector3(100, 100, 1);
        UISpriteAnimation lBtnAni = lBtnSprite.gameObject.AddComponent<UISpriteAnimation>();
        lBtnAni.framesPerSecond = 8;
        lBtnAni.namePrefix = "schong";

        transform.FindChild("Lianji Panel/Background1/Desc Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10630);
        //FaliPanel
        transform.FindChild("Fali Panel/Background1/Desc Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10631);
        transform.FindChild("Fali Panel/Background1/Desc Label2").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10632);
        SetFont();
        // Both layouts must run before UpdateSkillData, which only updates entries already in
        // m_allSkills.
        LayOutFaliSkills();
        LayOutLianjiSkills();
        foreach (SkillAttr i in m_skillList)
        {
            UpdateSkillData(i);
        }
        // Draws the lines between slots 0-1 and 1-2. Each call returns early unless both of its
        // slots hold an entry.
        for (int i = 0; i < 2; i++)
        {
            UpdateLines(0, 1, line01Sprite);
            UpdateLines(1, 2, line12Sprite);
        }

        // Runs after the layouts because OpenFaliUI and OpenLianjiUI read the entries they
        // created.
        InitClose();

        //新手物品引导
        NewComerGuideManager.Get().m_Dic[9].Add(3, m_skillInfoFalis[0].gameObject);
        // Indexing [0] throws if no Fali entry or no shortcut entry exists.
        NewComerGuideManager.Get().m_Dic[9].Add(4, m_faliShortcutList[0].gameObject);
        NewComerGuideManager.Get().m_Dic[9].Add(5, transform.FindChild("Fali Panel/Close Button").gameObject);
    }
    void SetFont()
    {
        // BroadcastMessage calls SetLabel and SetLabelSize on every component of this object and
        // its children that defines them. DontRequireReceiver skips objects that lack them without
        // error.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

    public void InitClose()
    {
        // The Lianji panel is hidden first. For any tag other than the two handled below, only
        // that hiding takes effect.
        m_LianjiPanelObj.SetActiveRecursively(false);
        switch (SkillManager.Get().m_tag)
        {
            case SkillBoardTag.FALI:
                OpenFaliUI();
                break;
            case SkillBoardTag.LIANJI:
                OpenLianjiUI();
                break;
        }
    }
    public void OpenFaliUI()
    {
        m_LianjiPanelObj.SetActiveRecursively(false);
        m_FaliPanelObj.SetActiveRecursively(true);
        // Resets the selection every time the panel opens. ShowFaliInfo then casts it to
        // FaliSkillInfo, so a null selection would throw.
        m_curFaliSkillInfo = m_FaliFirstSkillInfo;
        ShowFaliInfo();
        FaliShortcutRefresh();
    }

    public void OpenLianjiUI()
    {
        m_FaliPanelObj.SetActiveRecursively(false);
        m_LianjiPanelObj.SetActiveRecursively(true);
        // Selects the entry chosen for slot 0. If that slot is empty, ShowLianjiInfo falls back to
        // the first Lianji entry.
        m_curLianjiSkillInfo = m_selectedLianjis[0];
        ShowLianjiInfo();
    }
    public void LayOutFaliSkills()
    {
        // GetClass is incremented before it names the table column, so class 0 reads column
        // "class1_page2".
        int accountClassNum = GameMain.m_sGameMain.m_Me.GetClass() + 1;
        int page_num = 2;//法术
        string spellCulumn = "class" + accountClassNum.ToString() + "_page" + page_num.ToString();
        for (int c = 1; c <= 3; c++)
        {
            for (int r = 1; r <= 3; r++)
            {

                // Cell keys are "c_r" with c as the outer loop. A null cell converts to 0, and a 0
                // id leaves that grid cell empty.
                int skillID = Convert.ToInt32(m_skilltreetable.GetIniData(c.ToString() + "_" + r.ToString(), spellCulumn));
                if (skillID != 0)
                {
                    // Cells whose id yields no SkillAttr are skipped silently, unlike in the
                    // Lianji layout.
                    SkillAttr skillAttr = SkillManager.Get().ReadFromSkillTable(skillID - 1, 0);
                    if (skillAttr != null)
                    {
                        // Maps the grid cell to its anchor. For example, c=2, r=3 gives index 5.
                        Transform lineTrans = m_TransLine[(c - 1) * 3 + r - 1];
                        GameObject newfali = new GameObject();
                        // The object name joins "c_r", the skill name and m_skillID + m_skillLevel
                        // - 1.
                        newfali.name = c.ToString() + "_" + r.ToString() + skillAttr.m_skillname + (skillAttr.m_skillID + skillAttr.m_skillLevel - 1);
                        newfali.transform.parent = m_FaliPivotTrans;
                        newfali.transform.localScale = Vector3.one;
                        // Placed at the anchor, shifted 0.25 further along -z.
                        newfali.transform.localPosition = lineTrans.localPosition + new Vector3(0, 0, -0.25f);
                        UISprite iconSprite = NGUITools.AddWidget<UISprite>(newfali);
                        iconSprite.atlas = ShortcutManager.S_SKILLATLAS;
                        // Every entry starts with the "gray" variant of its icon.
                        iconSprite.spriteName = skillAttr.m_iconname + "gray";
                        iconSprite.depth = 2;
                        iconSprite.transform.localScale = new Vector3(63, 63, 0);
                        iconSprite.transform.localPosition = Vector3.zero;
                        // Adds a collider sized to the widget so the entry can receive clicks.
                        NGUITools.AddWidgetCollider(newfali);
                        FaliSkillInfo skillInfrontO = newfali.AddComponent<FaliSkillInfo>();
                        skillInfrontO.m_skillBroad = this;
                        skillInfrontO.m_skillAttr = skillAttr;
                        skillInfrontO.m_skillPos = new Vector2(c, r);
                        skillInfrontO.m_leftDescLabel = lineTrans.FindChild("Label").GetComponent<UILabel>();
                        skillInfrontO.m_leftDescLabel.text = skillAttr.m_skillname;
                        skillInfrontO.m_bkSprite = lineTrans.FindChild("Sprite").GetComponent<UISprite>();
                        skillInfrontO.m_iconSprite = iconSprite;
                        // The back-link from the SkillAttr to its entry. UpdateSkillData copies it
                        // onto each replacement SkillAttr.
                        skillAttr.m_skillInfo = skillInfrontO;
                        m_allSkills.Add(skillInfrontO as SkillInfo);
                        m_skillInfoFalis.Add(skillInfrontO);
                        // Because c is the outer loop, the first entry is the first non-empty cell
                        // in column-major order.
                        if (m_FaliFirstSkillInfo == null)
                        {
                            m_FaliFirstSkillInfo = skillInfrontO as SkillInfo;
                        }
                        if (m_curFaliSkillInfo == null)
                        {
                            m_curFaliSkillInfo = skillInfrontO as SkillInfo;
                        }
                    }
                }
            }
        }
    }
    public void LayOutLianjiSkills()
    {
        int accountClassNum = GameMain.m_sGameMain.m_Me.GetClass() + 1;
        int page_num = 1;//连击 
        string spellCulumn = "class" + accountClassNum.ToString() + "_page" + page_num.ToString();
        // Here r selects the column (the parent in m_LianjiColumns[r-1]) and c selects the row,
        // and cell keys are "r_c".
        for (int r = 1; r <= 3; r++)
        {
            for (int c = 1; c <= 3; c++)
            {
                int skillID = Convert.ToInt32(m_skilltreetable.GetIniData(r.ToString() + "_" + c.ToString(), spellCulumn));
                if (skillID != 0)
                {
                    SkillAttr skillAttr = SkillManager.Get().ReadFromSkillTable(skillID - 1, 0);
                    if (skillAttr != null)
                    {
                        GameObject newlianji = new GameObject();
                        newlianji.name = r.ToString() + "_" + c.ToString() + skillAttr.m_skillname + (skillAttr.m_skillID + skillAttr.m_skillLevel - 1);
                        newlianji.transform.parent = m_LianjiColumns[r - 1];
                        newlianji.transform.localScale = Vector3.one;
                        // With the default pivot and spacing, r=1, c=2 gives (-347.383, 7.4168,
                        // -1).
                        newlianji.transform.localPosition = new Vector3(
                            m_LianjiPivotV3.x + (r - 1) * m_LianjiSpace.x,
                            m_LianjiPivotV3.y + (c - 1) * m_LianjiSpace.y,
                            -1);
                        UISprite iconSprite = NGUITools.AddWidget<UISprite>(newlianji);
                        iconSprite.atlas = ShortcutManager.S_SKILLATLAS; ;
                        iconSprite.spriteName = skillAttr.m_iconname + "gray";
                        iconSprite.depth = 2;
                        iconSprite.MakePixelPerfect();
                        iconSprite.transform.localScale = new Vector3(63, 63, 0);
                        iconSprite.transform.localPosition = new Vector3(0, 0, -1);
                        NGUITools.AddWidgetCollider(newlianji);
                        UILabel nameLabel = NGUITools.AddWidget<UILabel>(newlianji);
                        nameLabel.font = GameUI.Get().m_MyFont;
                        nameLabel.text = skillAttr.m_skillname;
                        nameLabel.transform.localPosition = new Vector3(0, -48, 0);
                        nameLabel.transform.localScale = new Vector3(24, 24, 0);
                        nameLabel.color = new Color(1f, 220f / 255, 6f / 255);
                        LianjiSkillInfo skillInfrontO = newlianji.AddComponent<LianjiSkillInfo>();
                        skillInfrontO.m_skillBroad = this;
                        skillInfrontO.m_skillAttr = skillAttr;
                        // m_skillPos.y stores the row, which UpdateLines compares between slots.
                        skillInfrontO.m_skillPos = new Vector2(r, c);
                        skillInfrontO.m_lianjiSlot = r;
                        skillInfrontO.m_iconSprite = iconSprite;
                        skillAttr.m_skillInfo = skillInfrontO;
                        m_allSkills.Add(skillInfrontO as SkillInfo);
                        m_skillLianjis.Add(skillInfrontO);
                        if (m_curLianjiSkillInfo == null)
                        {
                            m_curLianjiSkillInfo = skillInfrontO as SkillInfo;
                        }
                    }
                    else
                    {
                        // A non-zero id with no matching SkillAttr is only logged, and no entry is
                        // created.
                        Debug.Log("No such Lianji skill!!!");
                    }
                }
            }
        }
    }

    public void UpdateSkillData(SkillAttr newSkillAttr)
    {
        for (int i = 0; i < m_allSkills.Count; i++)
        {
            // Matches by m_skillSpell, so a SkillAttr for another level of the same spell replaces
            // the old one. Only the first match is handled, and with no match nothing happens.
            if (m_allSkills[i].m_skillAttr.m_skillSpell == newSkillAttr.m_skillSpell)
            {
                // Carries the entry back-link over before the entry takes the new SkillAttr.
                newSkillAttr.m_skillInfo = m_allSkills[i].m_skillAttr.m_skillInfo;
                m_allSkills[i].m_skillAttr = newSkillAttr;
                m_allSkills[i].ChangeIcon();
                if (m_allSkills[i].m_skillAttr.m_skillType == 1)
                {
                    // Only slotids from 0 up to iShortcutCount - 1 are recorded. If a different
                    // spell already held that slot, its slotid is reset to -1 before this entry
                    // takes the slot.
                    if (m_allSkills[i].m_skillAttr.slotid > -1 && m_allSkills[i].m_skillAttr.slotid < ShortcutManager.iShortcutCount)
                    {
                        if (m_selectedLianjis[m_allSkills[i].m_skillAttr.slotid] != null && m_selectedLianjis[m_allSkills[i].m_skillAttr.slotid].m_skillAttr.m_skillSpell != m_allSkills[i].m_skillAttr.m_skillSpell)
                        {
                            m_selectedLianjis[m_allSkills[i].m_skillAttr.slotid].m_skillAttr.slotid = -1;
                        }
                        // The as cast yields null for an entry that is not a LianjiSkillInfo.
                        m_selectedLianjis[m_allSkills[i].m_skillAttr.slotid] = m_allSkills[i] as LianjiSkillInfo;
                    }
                    // Refreshes the current selection's details, which may belong to a different
                    // entry from the one just updated.
                    ShowLianjiInfo();
                }
                else
                {
                    ShowFaliInfo();
                }
                break;
            }
        }
    }

    public void ShowFaliInfo()
    {
        // Moves the highlight to the current entry's background sprite in world space, then shifts
        // it 3 along -z in local space.
        m_FaliClickTrans.position = ((m_curFaliSkillInfo as FaliSkillInfo).m_bkSprite).transform.position;
        m_FaliClickTrans.localPosition += Vector3.back * 3;
        m_FaliDetail.m_descLabel.text = m_curFaliSkillInfo.m_skillAttr.m_skillLevelDesc;
        // Level 0 marks an unlearned skill: the red text shows m_activeLv followed by a dictionary
        // text. Learned skills show a white fixed text.
        if (m_curFaliSkillInfo.m_skillAttr.m_skillLevel == 0)
        {
            m_FaliDetail.m_learnLabel.color = Color.red;
            m_FaliDetail.m_learnLabel.text = m_curFaliSkillInfo.m_skillAttr.m_activeLv + GameUI.Get().GetDicText(10292);
        }
        else
        {
            m_FaliDetail.m_learnLabel.color = Color.white;
            m_FaliDetail.m_learnLabel.text = GameUI.Get().GetDicText(10293);
        }
        m_FaliDetail.m_nameLabel.text = m_curFaliSkillInfo.m_skillAttr.m_skillname;
        // The dictionary texts act as format strings that receive the MP cost and the cooldown as
        // {0}.
        m_FaliDetail.m_costLabel.text = string.Format(GameUI.Get().GetDicText(10294), m_curFaliSkillInfo.m_skillAttr.m_mpCost);
        m_FaliDetail.m_cdLabel.text = string.Format(GameUI.Get().GetDicText(10295), m_curFaliSkillInfo.m_skillAttr.m_TrigCDTime);
        UpdateFaliOperateButton();
    }

    private void UpdateFaliOperateButton()
    {
        if (m_curFaliSkillInfo != null)
        {
            if (m_curFaliSkillInfo.m_skillAttr.m_skillLevel == 0)
            {
                // The button is shown or hidden by scaling its parent to one or zero, not by
                // deactivating it.
                FaliOperateBtnSprite.transform.parent.localScale = Vector3.one;
                faliLearnCostLabel.text = m_curFaliSkillInfo.m_skillAttr.m_learnCost.ToString() + GameUI.Get().GetDicText(10296);
            }
            else
            {
                FaliOperateBtnSprite.transform.parent.localScale = Vector3.zero;
            }
        }
    }

    public void ShowLianjiInfo()
    {
        if (m_curLianjiSkillInfo == null)
        {
            // Falls back to the first Lianji entry, which throws if the list is empty.
            m_curLianjiSkillInfo = m_skillLianjis[0];
        }
        // The entry's position inside its column plus the local position of the column's parent.
        // The column's own offset is not added.
        m_LianjiClickTrans.localPosition = m_curLianjiSkillInfo.transform.localPosition + (m_curLianjiSkillInfo.transform.parent.parent.localPosition);
        m_LianjiClickTrans.localPosition += Vector3.back * 3;
        m_LianjiDetail.m_descLabel.text = m_curLianjiSkillInfo.m_skillAttr.m_skillLevelDesc;
        if (m_curLianjiSkillInfo.m_skillAttr.m_skillLevel == 0)
        {
            m_LianjiDetail.m_learnLabel.color = Color.red;
            m_LianjiDetail.m_learnLabel.text = m_curLianjiSkillInfo.m_skillAttr.m_activeLv + GameUI.Get().GetDicText(10292);
        }
        else
        {
            m_LianjiDetail.m_learnLabel.color = Color.white;
            m_LianjiDetail.m_learnLabel.text = GameUI.Get().GetDicText(10293);
        }
        m_LianjiDetail.m_nameLabel.text = m_curLianjiSkillInfo.m_skillAttr.m_skillname;
        UpdateLianjiOperateButton();
    }

    private void UpdateLianjiOperateButton()
    {
        // Uses the same scale-based show and hide as the Fali button, with the learn cost shown
        // only for level 0.
        if (m_curLianjiSkillInfo.m_skillAttr.m_skillLevel == 0)
        {
            LianjiOperateBtnSprite.transform.parent.localScale = Vector3.one;
            lianjiLearnCostLabel.text = m_curLianjiSkillInfo.m_skillAttr.m_learnCost.ToString() + GameUI.Get().GetDicText(10296);
        }
        else
        {
            LianjiOperateBtnSprite.transform.parent.localScale = Vector3.zero;
        }
    }

    public void UpdateLianjiList(SkillInfo si, int slotid)
    {
        // Unlearned skills cannot be placed in a slot, and clicking one changes nothing here.
        if (si.m_skillAttr.m_skillLevel == 0)
            return;

        m_curLianjiSkillInfo = si;
        ShowLianjiInfo();

        // Slot contents change only when the slot already holds an entry. When the slot is empty,
        // only the selection and details change.
        if (m_selectedLianjis[slotid] != null && m_selectedLianjis[slotid].m_skillAttr != null)
        {
            if (m_selectedLianjis[slotid].m_skillAttr.m_skillSpell != si.m_skillAttr.m_skillSpell)
            {
                // The entry being replaced loses its slot and its icon drops to half alpha. The
                // new entry's icon becomes opaque.
                m_selectedLianjis[slotid].m_skillAttr.slotid = -1;
                m_selectedLianjis[slotid].m_iconSprite.color = new Color(1f, 1f, 1f, 0.5f);
                m_selectedLianjis[slotid] = si as LianjiSkillInfo;
                m_selectedLianjis[slotid].m_iconSprite.color = Color.white;
            }
            if (slotid == 0)
            {
                UpdateLines(0, 1, line01Sprite);
            }
            else if (slotid == 2)
            {
                UpdateLines(1, 2, line12Sprite);
            }
            else
            {
                UpdateLines(0, 1, line01Sprite);
                UpdateLines(1, 2, line12Sprite);
            }
        }
    }

    private void UpdateLines(int left, int right, UISlicedSprite lineSprite)
    {
        if (m_selectedLianjis[left] == null || m_selectedLianjis[right] == null)
        {
            return;
        }

        // Compares the row indices of the two slots' entries.
        int li = (int)m_selectedLianjis[left].m_skillPos.y;
        int ri = (int)m_selectedLianjis[right].m_skillPos.y;
        Vector3 resultv3 = Vector3.zero;
        resultv3.x = lineSprite.transform.localScale.x;
        resultv3.z = lineSprite.transform.localScale.z;
        switch (li - ri)
        {
            case 0:
                lineSprite.spriteName = "heng";
                resultv3.y = 14;
                break;
            case 1:
                resultv3.y = Mathf.Abs(m_selectedLianjis[left].transform.localPosition.y - m_selectedLianjis[right].transform.localPosition.y) + 14;
                lineSprite.spriteName = "lr";
                break;
            case 2:
                resultv3.y = Mathf.Abs(m_selectedLianjis[left].transform.localPosition.y - m_selectedLianjis[right].transform.localPosition.y) + 14;
                lineSprite.spriteName = "lr";
                break;
            case -1:
                resultv3.y = Mathf.Abs(m_selectedLianjis[left].transform.localPosition.y - m_selectedLianjis[right].transform.localPosition.y) + 14;
                lineSprite.spriteName = "rl";
                break;
            case -2:
                resultv3.y = Mathf.Abs(m_selectedLianjis[left].transform.localPosition.y - m_selectedLianjis[right].transform.localPosition.y) + 14;
                lineSprite.spriteName = "rl";
                break;
        }
        // Only the y scale changes, and the x and z scale are kept.
        lineSprite.transform.localScale = resultv3;
        lineSprite.transform.localPosition = new Vector3(lineSprite.transform.localPosition.x,
            (m_selectedLianjis[left].transform.localPosition.y + m_selectedLianjis[right].transform.localPosition.y) / 2,
            lineSprite.transform.localPosition.z);
    }

    public void LearnSkill(SkillInfo si)
    {
        SkillLearnMsg msg = new SkillLearnMsg();
        // Integer division by m_skillspellLengthx drops the remainder, and the result is sent as
        // the spell id.
        msg.spellid = si.m_skillAttr.m_skillID / SkillManager.Get().m_skillspellLengthx;
        msg.Send();
    }

    public void AddToFaliShortcut(GameObject obj, int pos)
    {
        // Unlearned skills are never sent to a shortcut.
        if (m_curFaliSkillInfo.m_skillAttr.m_skillLevel == 0)
        {
            return;
        }

        for (int i = 0; i < ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList.Count; i++)
        {
            // Compares spell ids (id / m_skillspellLengthx), so different levels of one spell
            // count as the same skill.
            if (m_curFaliSkillInfo.m_skillAttr.m_skillID / SkillManager.Get().m_skillspellLengthx ==
                ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_shortcutID / SkillManager.Get().m_skillspellLengthx)
            {
                // The same spell in a slot other than pos gets a delete request for that slot. If
                // pos already holds this spell, no message is sent at all.
                if (pos != i)
                {
                    SkillDelSlotMsg msg = new SkillDelSlotMsg();
                    msg.slotPos = ShortcutManager.Get().m_shortcutBroad.m_shortcutInfoList[i].m_shortcutdata.m_slotPos;
                    msg.skillID = m_curFaliSkillInfo.m_skillAttr.m_skillID + m_curFaliSkillInfo.m_skillAttr.m_skillLevel - 1;
                    msg.slotTypeID = 2;
                    msg.shortcuttype = 1;
                    msg.Send();
                }

            }
            else if (pos == i)
            {
                SkillAddSlotMsg msg = new SkillAddSlotMsg();
                msg.slotPos = pos;
                msg.skillID = m_curFaliSkillInfo.m_skillAttr.m_skillID + m_curFaliSkillInfo.m_skillAttr.m_skillLevel - 1;
                msg.slotTypeID = 2;
                msg.shortcuttype = 1;
                msg.Send();

            }
        }


    }
    //法术区域的操作按钮
    public void FaliBtnOperate()
    {

        // A learn request is sent only for a selected, unlearned skill. Otherwise the click does
        // nothing.
        if (m_curFaliSkillInfo != null && m_curFaliSkillInfo.m_skillAttr.m_skillLevel == 0)
        {
            LearnSkill(m_curFaliSkillInfo);
        }

    }

    //连击区域的操作按钮
    public void LianjiBtnOperate()
    {
        // Sends a learn request under the same rule as the Fali button.
        if (m_curLianjiSkillInfo != null && m_curLianjiSkillInfo.m_skillAttr.m_skillLevel == 0)
        {
            LearnSkill(m_curLianjiSkillInfo);
        }
    }

    public void FaliShortcutRefresh()
    {
        // Both m_faliShortcutList and the player's m_dicShortcutList must cover every index below
        // iShortcutCount.
        for (int i = 0; i < ShortcutManager.iShortcutCount; i++)
        {
            UISprite skillIcon = m_faliShortcutList[i].m_shortcutSprite;
            skillIcon.atlas = ShortcutManager.S_SKILLATLAS;
            int skillID = GameMain.m_sGameMain.m_Me.m_Data.m_dicShortcutList[i].m_shortcutID;
            // An id of 0 marks an empty shortcut, which is hidden through alpha 0 rather than
            // cleared. Otherwise the icon comes from GetSkillByID and is scaled to 64.
            if (skillID != 0)
            {
                skillIcon.spriteName = SkillManager.Get().GetSkillByID(skillID).m_iconname;
                skillIcon.alpha = 1;
                skillIcon.transform.localScale = new Vector3(64, 64, 0);
            }
            else
            {
                skillIcon.alpha = 0;
            }
        }
    }
}
