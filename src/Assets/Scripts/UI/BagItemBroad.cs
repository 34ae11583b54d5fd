/*
 * A Unity component for one item cell in an NGUI grid: it draws an Item's icon, quality frame,
 * count and level labels, and turns clicks and menu actions into server messages. Awake caches the
 * tooltip, a shared selection panel and a table. Refresh fills the cell from the player's item
 * list picked by m_broadType, at position m_iListIndex, or from a given item; clear empties it
 * again. m_iTypeIndex (m_broadType minus one) indexes GameMain's m_ItemList, while m_index is a
 * separate slot number sent to the server. shiyong, cunru, selectYes and sellItem read m_Item or
 * the list entry and send use, deposit, delete or sale messages; RefreshForTask shows an item by
 * id.
 */
using UnityEngine;
using System.Collections;
using System;
using Games.GlobeDefine;
using Games.LogicObj;

public class BagItemBroad : MonoBehaviour
{
    /// <summary>
    /// Item type of the cell; Awake uses it to decide whether to attach the shared tooltip, and
    /// OnClick and shiyong use it to choose their action.
    /// </summary>
    public eITEMTYPE m_itemType;
    public eITEMTYPE itemType { get { return m_itemType; } set { m_itemType = value; } }
    /// <summary>
    /// Container this cell belongs to; its numeric value minus one is the index into m_ItemList, so
    /// changing it changes which list Refresh reads.
    /// </summary>
    public eBroadType m_broadType = eBroadType.WHERE_CARRY;
    /// <summary>
    /// Stays -1 until Awake, Refresh or RefreshForTask derives it from m_broadType.
    /// </summary>
    public int m_iTypeIndex = -1;
    /// <summary>
    /// Position of the shown item in its container list; -1, or any value past the list end, makes
    /// Refresh(null) clear the cell.
    /// </summary>
    public int m_iListIndex = -1;
    public Vector3 PositionWhenAll;
    /// <summary>
    /// Scratch vector that Refresh uses to push the icon and the quality frame to fixed z offsets.
    /// </summary>
    public Vector3 PositionWhenMouseDown;
    /// <summary>
    /// Slot number sent to the server in deposit messages; it is independent of m_iListIndex.
    /// </summary>
    public int m_index;
    public UISprite m_iconSprite;
    public UILabel m_countLabel;
    public UIAtlas m_iconAtlas;
    /// <summary>
    /// Item id shown by RefreshForTask; 0 makes that method do nothing.
    /// </summary>
    public int idForTask = 0;

    /// <summary>
    /// Only assigned in Awake for normal items, magic-key items outside the equip container, and
    /// award items; OnClick dereferences it for normal and award items.
    /// </summary>
    public GameObject tooltip;

    /// <summary>
    /// Quality frame, created on first use by Refresh when m_IsShowRank is true.
    /// </summary>
    public UISlicedSprite m_quaUIS;
    private UIFont defaultFont;

    /// <summary>
    /// 切断角色属性时用到的
    /// </summary>
    public UILabel m_NameLabel;
    public UILabel m_LevelLabel;
    /// <summary>
    /// Item currently shown; clear and an empty slot set it to null.
    /// </summary>
    public Item m_Item;

    /// <summary>
    /// 道具数量背景层
    /// </summary>
    public UISprite m_CountBgSprite = null;

    /// <summary>
    /// 强化等级背景层
    /// </summary>
    public UISprite m_LevelBgSprite = null;

    private Color m_White = Color.white;
    private Color m_Gray = Color.gray;

    private int m_IconSpriteScale = 66;
    /// <summary>
    /// When false, Refresh never creates or updates the quality frame.
    /// </summary>
    public bool m_IsShowRank = true;

    static GameObject m_SelectGO = null;

    /// <summary>
    /// The "general_main" table, loaded in Awake; shiyong reads a role's equipId from it when
    /// depositing a magic key.
    /// </summary>
    private Table m_GeneralMainTable = null;
    /// <summary>
    /// Static, so every cell shares the panel reference most recently fetched by any cell's Awake.
    /// </summary>
    static FaBaoSelectBroad m_FaBaoSelectBroad = null;

    void Awake()
    {
        defaultFont = GameUI.Get().m_MyFont;
        // Same derivation as Refresh uses, so a cell never refreshed still has a valid list index.
        m_iTypeIndex = (int)m_broadType - 1;
        if (ToolTipManager.Get().m_Broad != null)
        {
            // Tooltip is only replaced for these three cases; any other cell keeps the
            // inspector-assigned value.
            if (
                    m_itemType == eITEMTYPE.ITEM_NORMAL
                        ||
                        (
                             m_itemType == eITEMTYPE.ITEM_EQU_MAGICKEY
                             &&
                             m_broadType != eBroadType.WHERE_EQUIP
                        )
                        ||
                        m_itemType == eITEMTYPE.ITEM_AWARD
                )
            {
                tooltip = ToolTipManager.Get().m_Broad.gameObject;
            }
        }

        /// 修改法宝魔核穿戴看信息
        m_FaBaoSelectBroad = FaBaoSelectManager.Get().m_FaBaoSelectBroad;

        m_GeneralMainTable = TableManager.Get().GetTableFrom("general_main");
    }

    // Shows again the item of the cell's slot (m_iListIndex of its container).
    public void Refresh()
    {
        Refresh(null);
    }

    /// <summary>
    /// With null, the item is read from the container list at m_iListIndex; with a given item, it
    /// is drawn and then located in that list, so m_iListIndex becomes -1 if the item is not in it.
    /// </summary>
    public void Refresh(Item item)
    {
        /// 修改装备
        ArrayList tmplist = null;
        // The same minus-one mapping as m_iTypeIndex; the result is assumed to be an ArrayList of
        // Item.
        tmplist = GameMain.m_sGameMain.m_Me.m_ItemList[(Byte)m_broadType - 1] as ArrayList;

        if (item == null)
        {
            // Example: a list of 3 items with m_iListIndex 3 gives 3 > 2, so the cell is emptied
            // instead of reading past the end.
            if (m_iListIndex == -1 || tmplist.Count < 1 || m_iListIndex > tmplist.Count - 1)
            {
                m_Item = null;

                clear();

                return;
            }

            item = tmplist[m_iListIndex] as Item;
        }

        if (item != null)
        {
            // With a null item m_iconAtlas keeps its previous value; only clear resets it to null.
            m_iconAtlas = GameUI.Get().GetAtlasByName(item.attribute_normal.atlas);
        }

        // Nothing is drawn without an atlas; that case falls through to clear at the end.
        if (m_iconAtlas != null)
        {
            if (m_iconSprite == null)
            {
                m_iconSprite = NGUITools.AddWidget<UISprite>(gameObject);
                m_iconSprite.name = "Sprite(equip)";
                m_iconSprite.transform.localPosition = Vector3.zero;
            }

            if (m_iconSprite != null)
            {
                m_iconSprite.atlas = m_iconAtlas;
                // A sprite name of "0" is replaced by a fixed fallback sprite name.
                m_iconSprite.spriteName = item.attribute_normal.spriteName == "0" ? "weizhi" : item.attribute_normal.spriteName;

                // The icon sits at z -2 while the quality frame below ends at z -1.
                PositionWhenMouseDown = m_iconSprite.transform.localPosition;
                PositionWhenMouseDown.z = -2.0f;
                m_iconSprite.transform.localPosition = PositionWhenMouseDown;

                m_iconSprite.MakePixelPerfect();
                m_iconSprite.MarkAsChanged();

                m_iconSprite.enabled = true;
            }

            // 数量背景
            if (m_CountBgSprite != null && item.attribute_normal.count != 0)
            {
                m_CountBgSprite.atlas = m_iconAtlas;
                m_CountBgSprite.spriteName = "itemCount";
                m_CountBgSprite.depth = m_iconSprite.depth + 1;
                m_CountBgSprite.enabled = true;
            }
            else if (m_CountBgSprite != null)
            {
                m_CountBgSprite.enabled = false;
            }

            // 等级背景
            if (m_LevelBgSprite != null && item.attribute_equ.intensifyLevel != 0)
            {
                m_LevelBgSprite.atlas = m_iconAtlas;
                m_LevelBgSprite.spriteName = "itemLevel";
                m_LevelBgSprite.depth = m_iconSprite.depth + 1;
                m_LevelBgSprite.enabled = true;
            }
            else if (m_LevelBgSprite != null)
            {
                m_LevelBgSprite.enabled = false;
            }

            if (m_IsShowRank == true)
            {
                if (m_quaUIS == null)
                {
                    m_quaUIS = NGUITools.AddWidget<UISlicedSprite>(gameObject);
                    m_quaUIS.transform.localPosition = Vector3.zero;
                }

                m_quaUIS.atlas = m_iconAtlas;

                // Heads atlas: quality 1 to 4 maps to the sprites "D" to "A", e.g. quality 3 gives
                // "B"; any other value leaves an empty sprite name.
                if (m_iconAtlas == GameUI.Get().m_HeadsAtlas)
                {
                    int qid = (int)item.attribute_normal.itemQuality;
                    string name = "";
                    switch (qid)
                    {
                        case 1: name = "D"; break;
                        case 2: name = "C"; break;
                        case 3: name = "B"; break;
                        case 4: name = "A"; break;
                        default: break;
                    }
                    m_quaUIS.spriteName = name;
                    // Position and scale are reset only when the pivot changes, so a frame already
                    // set to TopLeft keeps its placement; it sits in the corner at (-33, 33) with
                    // a 22x22 scale.
                    if (m_quaUIS.pivot != UIWidget.Pivot.TopLeft)
                    {
                        m_quaUIS.pivot = UIWidget.Pivot.TopLeft;
                        m_quaUIS.transform.localPosition = new Vector3(-33, 33, 1.0f);
                        m_quaUIS.transform.localScale = new Vector3(22, 22, 1);
                    }
                    m_quaUIS.depth = m_iconSprite.depth + 1;
                    m_quaUIS.MakePixelPerfect();
                }
                else
                {
                    // Any other atlas: the frame is centred behind the icon at depth -1, scaled to
                    // 82x82, and its sprite name comes from Item.GetQua.
                    if (m_quaUIS.pivot != UIWidget.Pivot.Center)
                    {
                        m_quaUIS.pivot = UIWidget.Pivot.Center;
                        m_quaUIS.transform.localPosition = new Vector3(0, 0, -1.0f);
                    }
                    m_quaUIS.depth = -1;
                    m_quaUIS.spriteName = Item.GetQua(item.attribute_normal.itemQuality);
                    m_quaUIS.transform.localScale = new Vector3(82, 82, 1);
                }

                // Whatever the branch chose, z ends at -1, so the 1.0 set for the heads atlas is
                // overwritten.
                PositionWhenMouseDown = m_quaUIS.transform.localPosition;
                PositionWhenMouseDown.z = -1.0f;
                m_quaUIS.transform.localPosition = PositionWhenMouseDown;
                m_quaUIS.enabled = true;

                m_quaUIS.MarkAsChanged();
            }

            // Temp container hides 0; continuous-reward container shows "X n" and turns 0 into "X
            // 1"; all others hide 0 and 1. E.g. count 5 in the reward container reads "X 5", while
            // count 1 in the bag reads empty.
            if (m_countLabel != null)
            {
                m_countLabel.text = item.attribute_normal.count.ToString();
                if (m_broadType == eBroadType.WHERE_TEMP)
                {
                    if (m_countLabel.text == "0")
                    {
                        m_countLabel.text = string.Empty;
                    }
                }
                else if (m_broadType == eBroadType.WHERE_CONTINU_REWARD)
                {
                    if (m_countLabel.text == "0")
                    {
                        m_countLabel.text = "X 1";
                    }
                    else
                    {
                        m_countLabel.text = "X " + m_countLabel.text;
                    }
                }
                else
                {
                    if (m_countLabel.text == "0" || m_countLabel.text == "1")
                    {
                        m_countLabel.text = string.Empty;
                    }
                }

                // Counts over 99 read "99+" for all but the three listed item numbers, replacing
                // any "X " prefix too; e.g. count 150 in the reward container reads "99+".
                if (item.attribute_normal.count > 99
                    && item.attribute_normal.itemNumber != 2300000L
                    && item.attribute_normal.itemNumber != 2300003L
                    && item.attribute_normal.itemNumber != 2300001L)
                {
                    m_countLabel.text = "99+";
                }

                m_countLabel.MarkAsChanged();
            }


            // The quality colour string is prefixed to both the name and the level text.
            string tmplvname = Item.GetQualityColor(item.attribute_normal.itemQuality);
            if (m_NameLabel != null)
            {
                m_NameLabel.text = tmplvname + item.attribute_normal.name.ToString();
                m_NameLabel.MarkAsChanged();
            }
            if (m_LevelLabel != null)
            {
                // Level 0 is hidden, 1 to 99 is shown as is, and anything higher reads "99+".
                if (item.attribute_equ.intensifyLevel == 0)
                {
                    m_LevelLabel.text = string.Empty;
                }
                else if(item.attribute_equ.intensifyLevel <= 99)
                {
                    m_LevelLabel.text = tmplvname + item.attribute_equ.intensifyLevel.ToString();
                }
                else
                {
                    m_LevelLabel.text = tmplvname + "99+";
                }
                m_LevelLabel.MarkAsChanged();
            }


            m_iTypeIndex = (int)m_broadType - 1;
            // IndexOf returns -1 when a passed-in item is not in the container list, which later
            // list reads by index depend on.
            m_iListIndex = tmplist.IndexOf(item);

            enabled = true;

            if (item != null)
            {
                m_Item = item;
            }
            else
            {
                m_Item = GameMain.m_sGameMain.m_Me.m_ItemList[(Byte)m_broadType - 1][m_iListIndex] as Item;
            }
        }
        else
        {
            clear();
        }
    }

    /// <summary>
    /// Builds the item from idForTask, writes count into it and draws it; unlike Refresh it never
    /// creates the icon sprite, so m_iconSprite must already exist.
    /// </summary>
    public void RefreshForTask(int count = 0)
    {
        if (idForTask == 0)
            return;

        /// 得到道具
        Item item = Item.GetItem(idForTask, 0);
        if (item != null)
        {
            /// 得到图片来源
            m_iconAtlas = GameUI.Get().GetAtlasByName(item.attribute_normal.atlas);
        }

        if (m_iconAtlas != null)
        {
            m_iconSprite.atlas = m_iconAtlas;
            m_iconSprite.spriteName = item.attribute_normal.spriteName == "0" ? "weizhi" : item.attribute_normal.spriteName;
            m_iconSprite.transform.localPosition = new Vector3(0f, 0f, -1.01f);

            // The count is written into the Item that GetItem returned before it is shown.
            item.attribute_normal.count = count;
            if (m_countLabel != null)
            {
                m_countLabel.text = item.attribute_normal.count.ToString();
                // Assigning Transform.parent keeps the world transform, so setting the scale while
                // under the grandparent applies m_DefaultFontScale in the grandparent's space, and
                // the label keeps that size once moved back.
                Transform parent = m_countLabel.transform.parent;
                m_countLabel.transform.parent = parent.parent;
                m_countLabel.transform.localScale = GameUI.Get().m_DefaultFontScale;
                m_countLabel.transform.parent = parent;
                Vector3 tmppos = m_countLabel.transform.localPosition;
                tmppos.z = -8f;
                m_countLabel.transform.localPosition = tmppos;

                if (m_countLabel.text == "0" || m_countLabel.text == "1")
                {
                    m_countLabel.text = string.Empty;
                }
            }

            // The index is taken from the old m_broadType before the cell is switched to the task
            // container; reversing these lines would change the index.
            m_iTypeIndex = (int)m_broadType - 1;
            m_itemType = eITEMTYPE.ITEM_MESSAGE;
            m_broadType = eBroadType.WHERE_TASK;
            enabled = true;

            // Fades the icon back to white over 0.2 seconds, undoing any gray set by SetItemAble.
            TweenColor.Begin(m_iconSprite.gameObject, 0.2f, m_White);

            m_iconSprite.enabled = true;
        }
    }

    /// <summary>
    /// Normal and award items open the tooltip when an icon is showing; equip-container cells
    /// instead hand this cell and its item to the equip panel, but only while the role panel is
    /// active.
    /// </summary>
    void OnClick()
    {
        if (m_itemType == eITEMTYPE.ITEM_NORMAL || m_itemType == eITEMTYPE.ITEM_AWARD)
        {
            /// 显示装备信息
            if (m_iconSprite.atlas != null && m_iconSprite.enabled)
            {
                tooltip.GetComponent<TooltipBroad>().ShowTooltip(m_Item, true, gameObject, 0, false, false);
            }
        }
        else if (m_broadType == eBroadType.WHERE_EQUIP)
        {
            if (EquipManager.Get().m_EquipBroad != null && m_broadType == eBroadType.WHERE_EQUIP && RoleManager.Get().m_Broad.gameObject.active)
            {
                /// 优化法宝和装备的装备穿戴方式
                EquipManager.Get().m_EquipBroad.m_TargetItem = GetThisItem();
                // The panel gets both the item and this cell before Refresh, SetSelectGO and
                // ClearClickItemAniGO run in that order.
                EquipManager.Get().m_EquipBroad.m_TargetBagItemBroad = this;
                EquipManager.Get().m_EquipBroad.Refresh();
                EquipManager.Get().m_EquipBroad.SetSelectGO();
                EquipManager.Get().m_EquipBroad.ClearClickItemAniGO();
            }
        }
    }

    public Item GetThisItem()
    {
        return m_Item;
    }

    /// <summary>
    /// Hides widgets and blanks labels but keeps the objects so Refresh can reuse them;
    /// m_iListIndex and m_iTypeIndex are left unchanged.
    /// </summary>
    public void clear()
    {
        enabled = true;

        if (m_iconSprite != null && m_iconSprite.atlas != null && m_iconSprite.enabled)
        {
            m_iconSprite.enabled = false;
        }

        if (m_CountBgSprite != null && m_CountBgSprite.enabled)
        {
            m_CountBgSprite.enabled = false;
        }

        if (m_LevelBgSprite != null && m_LevelBgSprite.enabled)
        {
            m_LevelBgSprite.enabled = false;
        }

        m_iconAtlas = null;
        if (m_countLabel != null)
        {
            m_countLabel.text = string.Empty;
        }

        if (m_quaUIS != null)
        {
            m_quaUIS.enabled = false;
        }
 
        if (m_NameLabel != null)
        {
            m_NameLabel.text = string.Empty;
        }
        if (m_LevelLabel != null)
        {
            m_LevelLabel.text = string.Empty;
        }

        m_Item = null;
    }

    /// <summary>
    /// Forwards to the tooltip manager's panel and returns the object it gives back.
    /// </summary>
    public static GameObject ShowTooltip(Item item, bool isRight, GameObject WHERE, eBroadType broadtype = 0, bool isTop = false, bool isShopTip = false)
    {
        GameObject TooltipGameOb = ToolTipManager.Get().m_Broad.ShowTooltip(item, isRight, WHERE, broadtype, isTop, isShopTip);
        return TooltipGameOb;
    }

    /// <summary>
    /// 使用此物品
    /// </summary>
    public void shiyong()
    {
        Item curItem = m_Item;

        // Normal items need canBagUse; magic-key cells outside the equip container pass without
        // that flag. The switch below then goes by the item's own type.
        if (
                 (
                    curItem.attribute_normal.canBagUse
                    &&
                    (m_itemType == eITEMTYPE.ITEM_NORMAL)
                 )
                 ||
                 (
                     m_itemType == eITEMTYPE.ITEM_EQU_MAGICKEY
                     &&
                     m_broadType != eBroadType.WHERE_EQUIP
                 )
            )
        {
            switch (curItem.attribute_normal.itemType)
            {
                case eITEMTYPE.ITEM_EQUEU:
                {
                    /// 触发法宝装备栏
                    if (curItem.attribute_equ.attr_type == eITEMTYPE.ITEM_EQU_MAGICKEY)
                    {
                        // No selected role (-1) deposits into target type 1; otherwise the type is
                        // 30 plus the role's equipId from general_main, e.g. equipId 2 gives 32.
                        // The target index is attr_type minus 7 in both cases.
                        int roleid = 0;
                        roleid = RoleManager.Get().m_Broad.m_iCurSelRoleId;
                        if (roleid == -1)
                        {
                            sendNM_GS_CL_DEPOSIT_ITEM(
                                m_iTypeIndex + 1
                                , m_index
                                , 1
                                , (int)curItem.attribute_equ.attr_type - 7);
                        }
                        else
                        {
                            int faBaoId = Convert.ToInt32(m_GeneralMainTable.GetIniData(roleid.ToString(), "equipId"));
                            sendNM_GS_CL_DEPOSIT_ITEM(
                                m_iTypeIndex + 1
                                , m_index
                                , 30 + faBaoId
                                , (int)curItem.attribute_equ.attr_type - 7);
                        }
                    }
                }
                break;
                case eITEMTYPE.ITEM_PROP:
                {
                    // Props cannot be used from the store container; a message is shown instead.
                    if(m_broadType==eBroadType.WHERE_STORE)
                    {
                        ScreenFlowWordMgr.Get().Add(20023);
                        return;
                    }

                    // The id is read from globalconf as text and compared with the item number's
                    // string form.
                    string id = TableManager.Get().GetTableFrom("globalconf").GetIniData("ChangeNameItemID", "Value");
                    if (curItem.attribute_normal.itemNumber == 2210010L)
                    {
                        // The first test calls GetMapType() while the rest read m_CurMapType; on
                        // any listed map type a message is shown and nothing opens.
                        if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY||GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL
                            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK 
                            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND
                            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND
                            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
                        {
                            ScreenFlowWordMgr.Get().Add(20024);
                            return;
                        }

                        ChallengeSingleManager.Get().ShowDingXiang(true);
                    }
                    else if (curItem.attribute_normal.itemNumber.ToString() == id)
                    {
                        ChangeNameManager.Get().Show(true);
                    }
                    else if (curItem.attribute_normal.itemNumber == 2210012L)
                    {
                        ChallengeBoard.ChallengeServer();
                    }
                    else if(curItem.attribute_normal.itemNumber >= 2210020L && curItem.attribute_normal.itemNumber <= 2210022L)
                    {
                        if(GameMain.m_sGameMain.GetMapType() == BP_MAP_TYPE.MAP_TYPE_SKY||GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL
                            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE 
                            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK 
                            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND
                            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND
                            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
                        {
                            ScreenFlowWordMgr.Get().Add(20024);
                            return;
                        }

                        SkyActivityCoverManager.Get().m_tag = SkyActivityTag.SHOP;
                        GodRegionManager.Get().Show(EMGODREGIONTAG.TAG_SKY);
                    }
                    else
                    {
                        // CanUseKeyOrBox may show a prompt or a purchase panel itself before
                        // returning false.
                        if (!CanUseKeyOrBox(curItem.attribute_normal.itemNumber))
                        {
                            return;
                        }

                        // Only useType above 1 can be sent to the server; the item's level must
                        // also not exceed the player's.
                        if (curItem.attribute_normal.useType > 1)
                        {
                            if (curItem.attribute_normal.level > GameMain.m_sGameMain.m_Me.GetLevel())
                            {
                                ScreenFlowWordMgr.Get().Add(20012);
                            }
                            else
                            {
                                SendNM_USE_ITEM send = new SendNM_USE_ITEM();
                                send.m_PlayerGuid = GameMain.m_sGameMain.m_Me.GetGUID();
                                send.m_ItemGuid = curItem.attribute_normal.guid;
                                send.Send();
                            }
                        }
                        else
                        {
                            ScreenFlowWordMgr.Get().Add(20018);
                        }
                    }
                }
                break;
                case eITEMTYPE.ITEM_OTHER:/// 突破
                {
                    /// 优化法宝和装备的装备穿戴方式
                    RoleManager.Get().ShowByTag(RoleBroad.EM_TAG.TAG_LianHua);

                    // Scene type 1 is set before ShowScene so the panel opens in that mode.
                    EquipManager.Get().m_ShowSceneType = 1;
                    if (EquipManager.Get().m_EquipBroad != null)
                    {
                        EquipManager.Get().m_EquipBroad.ShowScene();
                    }

                    /// 确保Roledateinfo到手
                    new LoadCommond(OpenRoleBroad, curItem.attribute_normal.itemNumber);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Callback for LoadCommond; returns true once the equip panel has been pointed at the role's
    /// equipment cell, false when a panel or that cell is missing.
    /// </summary>
    bool OpenRoleBroad(object itemId)
    {
        if (EquipManager.Get().m_EquipBroad != null && RoleManager.Get().m_Broad != null)
        {
            int tmpid =  Convert.ToInt32(itemId);
            // The slot comes from the item number: e.g. 2510031 % 2510000 = 31, 31 / 10 = 3, minus
            // 1 gives slot 2.
            int suiPianPos = (tmpid % 2510000) / 10 - 1;

            if(RoleManager.Get().m_Broad.m_EquipList != null 
                &&RoleManager.Get().m_Broad.m_EquipList[suiPianPos] != null)
            {
                /// 优化法宝和装备的装备穿戴方式
                EquipManager.Get().m_EquipBroad.m_TargetItem =(RoleManager.Get().m_Broad.m_EquipList[suiPianPos] as BagItemBroad).GetThisItem();
                EquipManager.Get().m_EquipBroad.m_TargetBagItemBroad = RoleManager.Get().m_Broad.m_EquipList[suiPianPos] as BagItemBroad;
                EquipManager.Get().m_EquipBroad.Refresh();
                EquipManager.Get().m_EquipBroad.SetSelectGO();
                EquipManager.Get().m_EquipBroad.ClearClickItemAniGO();

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Sends a delete for the list entry at the cell's indexes rather than for m_Item, then clears
    /// the flag that blocks other input.
    /// </summary>
    void selectYes()
    {
        Item curItem = GameMain.m_sGameMain.m_Me.m_ItemList[m_iTypeIndex][m_iListIndex] as Item;

        SendDELITEM send = new SendDELITEM();
        send.m_itemGuid = curItem.attribute_normal.guid;
        send.Send();

        GameInput.Get().m_bIsForbidOther = false;
    }

    /// <summary>
    /// 存入
    /// </summary>
    public void cunru()
    {
        ArrayList tmpArr = null;



        if (m_broadType == eBroadType.WHERE_CARRY)
        {
            // Reads list 1 at m_iListIndex, so this branch assumes the carry container is list 1;
            // task items are refused.
            if ((GameMain.m_sGameMain.m_Me.m_ItemList[1][m_iListIndex] as Item).attribute_normal.itemType == eITEMTYPE.ITEM_TASK)
            {
                ScreenFlowWordMgr.Get().Add(10214);
                return;
            }

            tmpArr = new ArrayList();
            // Collects the slot index of every item already in list 2.
            foreach (Item tmpitem in GameMain.m_sGameMain.m_Me.m_ItemList[2])
            {
                tmpArr.Add(tmpitem.index);
            }

            // all[i] always equals i here.
            ArrayList all = new ArrayList();

            int iIndex = GameMain.m_sGameMain.m_Me.GetCangkuItemCount();
            for (int i = 0; i < iIndex; i++)
            {
                all.Add(i);
            }

            // Picks the lowest free slot number below the warehouse capacity; e.g. capacity 5 with
            // taken slots {0, 1, 3} gives 2, and all full leaves -1.
            int idex = -1;
            for (int i = 0; i < iIndex; i++)
            {
                if (tmpArr.Contains((int)all[i]) == false)
                {
                    idex = (int)all[i];
                    break;
                }
            }

            if (idex == -1)
            {
                ScreenFlowWordMgr.Get().Add(10215);
            }
            else
            {
                sendNM_GS_CL_DEPOSIT_ITEM(2, m_index, 3, idex);
            }

            // The warehouse is opened after the attempt even when no slot was free.
            if (CangkuManager.Get().mbd == null || !CangkuManager.Get().mbd.gameObject.active)
            {/// 仓库没打开 自动打开仓库
                CangkuManager.Get().Show(true);
            }
        }
        else if (m_broadType == eBroadType.WHERE_STORE)
        {
            tmpArr = BagManager.Get().mbd.bagItemList;
            // Bag cells are scanned in list order, so the first cell with no item receives the
            // deposit.
            foreach (GameObject go in tmpArr)
            {
                if (go.GetComponent<BagItemBroad>().m_Item == null)
                {// 背包空位
                    sendNM_GS_CL_DEPOSIT_ITEM(gameObject, go);
                    return;
                }
            }
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10216), 0);/// 背包已满
        }
    }

    /// <summary>
    /// Types are sent as m_iTypeIndex + 1; index 0 cells send m_index + 1 and all others send
    /// m_index as is, e.g. type index 0 with m_index 4 sends type 1, index 5.
    /// </summary>
    void sendNM_GS_CL_DEPOSIT_ITEM(GameObject From, GameObject To)
    {
        if (From == null || To == null)
            return;
        BagItemBroad tmpFrom = From.GetComponent<BagItemBroad>();
        BagItemBroad tmpTo = To.GetComponent<BagItemBroad>();

        SendNM_GS_CL_DEPOSIT_ITEM send = new SendNM_GS_CL_DEPOSIT_ITEM();

        send.m_totype = (short)(tmpTo.m_iTypeIndex + 1);
        if (tmpTo.m_iTypeIndex == 0)
        {
            send.m_toindex = (short)(tmpTo.m_index + 1);
        }
        else
        {
            send.m_toindex = (short)(tmpTo.m_index);
        }
        send.m_fromtype = (short)(tmpFrom.m_iTypeIndex + 1);
        if (tmpFrom.m_iTypeIndex == 0)
        {
            send.m_fromindex = (short)(tmpFrom.m_index + 1);
        }
        else
        {
            send.m_fromindex = (short)(tmpFrom.m_index);
        }

        send.Send();

    }

    /// <summary>
    /// Values are narrowed to short when sent. After sending, a magic key from this non-equip cell
    /// is also reported to the shared panel with its source type and index; that check reads
    /// m_Item, so the cell must hold an item.
    /// </summary>
    void sendNM_GS_CL_DEPOSIT_ITEM(int fromType, int fromIndex, int toType, int toIndex)
    {
        if (fromType < 0 || fromIndex < 0 || toIndex < 0 || toIndex < 0)
            return;

        SendNM_GS_CL_DEPOSIT_ITEM send = new SendNM_GS_CL_DEPOSIT_ITEM();

        send.m_toindex = (short)toIndex;
        send.m_totype = (short)toType;
        send.m_fromtype = (short)fromType;
        send.m_fromindex = (short)fromIndex;

        send.Send();

        /// 优化法宝和装备的装备穿戴方式
        if (
                m_Item.attribute_equ.attr_type == eITEMTYPE.ITEM_EQU_MAGICKEY
                &&
                m_itemType == eITEMTYPE.ITEM_EQU_MAGICKEY
                &&
                m_broadType != eBroadType.WHERE_EQUIP
            )
        {
            m_FaBaoSelectBroad.SetTempMagickeyToBroad(fromType, fromIndex);
        }
    }

    /// <summary>
    /// 出售
    /// </summary>
    public void sellItem(int num = -1)
    {
        // Reads the item from the list at the cell's indexes, so those must still match the shown
        // item.
        Item curItem = GameMain.m_sGameMain.m_Me.m_ItemList[m_iTypeIndex][m_iListIndex] as Item;
        if (curItem.attribute_normal.canSell)//可被回收
        {
            SendSaleGoodsMsg send = new SendSaleGoodsMsg();
            send.m_sGoodsGUID = curItem.attribute_normal.guid.ToString();
            send.m_iGoodsID = (int)curItem.attribute_normal.itemNumber;
            send.m_Num = num ;
            send.m_iShopIndex = 1;/// SHOPITEM
            send.Send();
        }
        else
        {
            ScreenFlowWordMgr.Get().Add(20017);
        }
    }

    /// <summary>
    /// Grays or restores the icon and frame; labels are recoloured only when they hold text, and
    /// m_iconSprite must exist.
    /// </summary>
    public void SetItemAble(bool isAble)
    {
        if (isAble == false)
        {
            m_iconSprite.color = m_Gray;
        }
        else
        {
            m_iconSprite.color = m_White;
        }
        if (m_quaUIS != null)
        {
            if (isAble == false)
            {
                m_quaUIS.color = m_Gray;
            }
            else
            {
                m_quaUIS.color = m_White;
            }
        }
        if (m_countLabel != null && !string.IsNullOrEmpty(m_countLabel.text))
        {
            if (isAble == false)
            {
                m_countLabel.color = m_Gray;
            }
            else
            {
                m_countLabel.color = m_White;
            }
        }
        if (m_LevelLabel != null && !string.IsNullOrEmpty(m_LevelLabel.text))
        {
            if (isAble == false)
            {
                m_LevelLabel.color = m_Gray;
            }
            else
            {
                m_LevelLabel.color = m_White;
            }
        }
        if (m_NameLabel != null && !string.IsNullOrEmpty(m_NameLabel.text))
        {
            if (isAble == false)
            {
                m_NameLabel.color = m_Gray;
            }
            else
            {
                m_NameLabel.color = m_White;
            }
        }
    }

    /// <summary>
    /// 判断礼包钥匙是否可用
    /// </summary>
    /// <returns></returns>
    private bool CanUseKeyOrBox(long itemId)
    {
        if(itemId >= 2520011L && itemId <= 2520015L)
        {
            if (BagManager.Get().IsBagFull())
            {
                ScreenFlowWordMgr.Get().Add(10213);
                return false;
            }

            // Replaces the second-to-last digit with '2', e.g. 2520013 becomes 2520023; every id
            // in this range has 7 digits.
            char[] tmpIds = itemId.ToString().ToCharArray();
            if (tmpIds.Length == 7)
            {
                tmpIds[tmpIds.Length - 2] = '2';
            }

            string tmpStr = string.Empty;
            foreach(char tmpC in tmpIds)
            {
                tmpStr += tmpC.ToString();
            }
            if (BagManager.Get().IsHaveItem(System.Convert.ToInt64(tmpStr)))
            {
                BagManager.Get().LoadOpenBoxAnim();
                return true;
            }

            BagBuyManager.Get().SetItemId(System.Convert.ToInt32(tmpStr), itemId);
            BagBuyManager.Get().Show(true);
            return false;
        }
        else if(itemId >= 2520021L && itemId <= 2520025L)
        {
            if (BagManager.Get().IsBagFull())
            {
                ScreenFlowWordMgr.Get().Add(10213);
                return false;
            }

            // Reverse mapping: the second-to-last digit becomes '1', e.g. 2520023 becomes 2520013.
            char[] tmpIds = itemId.ToString().ToCharArray();
            if (tmpIds.Length == 7)
            {
                tmpIds[tmpIds.Length - 2] = '1';
            }

            string tmpStr = string.Empty;
            foreach (char tmpC in tmpIds)
            {
                tmpStr += tmpC.ToString();
            }
            if (BagManager.Get().IsHaveItem(System.Convert.ToInt64(tmpStr)))
            {
                BagManager.Get().LoadOpenBoxAnim();
                return true;
            }

            // Passes both the paired id and the original id to the purchase panel before showing
            // it.
            BagBuyManager.Get().SetItemId(System.Convert.ToInt32(tmpStr), itemId);
            BagBuyManager.Get().Show(true);
            return false;
        }

        return true;
    }
}
