/*
 * Drives the VIP reward page, which shows one VIP level at a time: its description, the rewards
 * configured in the vip table, a model preview and a claim button. refresh picks the lowest
 * unclaimed level, refresh_page jumps to a given level, and the arrow buttons step between 1 and
 * vipLevelCount; each path ends in fillPage. Claimed rewards come from the player's m_iVipFlag,
 * where bit n-1 marks level n as taken. The claim button either requests the displayed level's
 * award or, once that level is claimed, opens the limited-time shop.
 */
using System;
using System.Collections;
using UnityEngine;

public class VipBoardManager : UIBase
{
    public VipBoard m_Board;
    private static VipBoardManager m_Instance;
    private ArrayList vipBoardItemPropList = new ArrayList();
    private UISprite takeButtonText;
    private Table vipTable;
    private int vipLevelCount;
    private int curViewVipLevel;
    /// <summary>
    /// Level currently on the page; it is also the level the claim button asks for.
    /// </summary>
    private int displayVipLevel;
    private VipBoardItemPool itemPool;
    private UISprite rightAnim;
    private UISprite leftAnim;
    private GameObject takenEffect;
    
    public VipBoardManager()
    {
        
    }
    
    public static VipBoardManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new VipBoardManager();
            m_Instance.Init();
        }
        return m_Instance;
    }
    
    public override void Init()
    {
        m_Name = "VipBoardManager";
        m_SrcName = "VipBoard";
        new PriorityUI(this, PriorityType.PRIOR_VIP, WeightType.WEIGHT_ONE, true);
        this.vipTable = TableManager.Get().GetTableFrom("vip");
        // Row count minus one is used as the highest level; pages run from 1 up to this value.
        this.vipLevelCount = this.vipTable.GetIniCount() - 1;
    }
    
    public override void Show(bool isShow)
    {
        // Show does nothing before m_Board exists.
        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                this.refresh();
            }
        }
    }
    
    public void showPage(int index)
    {
        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(true);
            this.refresh_page(index);
        }
    }
    
    /// <summary>
    /// Must run before any refresh or fillPage, because it caches the labels, creates the item pool
    /// and builds the arrow animations they use.
    /// </summary>
    public void initBoard(bool isShow)
    {
        m_Board.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        this.CurrentVip = m_Board.currentLevel.GetComponent<UILabel>();
        this.NextVip = m_Board.nextLevel.GetComponent<UILabel>();
        this.NeededCharge = m_Board.needCharge.GetComponent<UILabel>();
        this.DetailText = m_Board.detailText.GetComponent<UILabel>();
        this.takeButtonText = m_Board.takenButton.FindChild("Sprite (lingqu)").GetComponentInChildren<UISprite>();
        this.CurrentVip.text = string.Empty;
        this.NextVip.text = string.Empty;
        this.NeededCharge.text = string.Empty;
        this.DetailText.text = string.Empty;
        this.itemPool = new VipBoardItemPool(m_Board.item);
        m_Board.rightButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(this.right);
        m_Board.leftButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(this.left);
        m_Board.takenButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBackWithSender += new CallBackWithSender(this.SendGetVipAward);
        m_Board.chargeButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(this.chargeClick);
        UIAtlas bgAtlas = MainManager.Get().m_Broad.m_goTask.transform.FindChild("Background").GetComponent<UISlicedSprite>().atlas;
        // Adds animated "schong" sprites at 8 frames per second on the arrows. setPageButtonAnim
        // shows one only when an unclaimed reward lies in that direction.
        this.rightAnim = NGUITools.AddChild<UISprite>(m_Board.rightButton.gameObject);
        this.leftAnim = NGUITools.AddChild<UISprite>(m_Board.leftButton.gameObject);
        this.rightAnim.atlas = bgAtlas;
        this.leftAnim.atlas = bgAtlas;
        UISpriteAnimation animationR = this.rightAnim.gameObject.AddComponent<UISpriteAnimation>();
        animationR.framesPerSecond = 8;
        animationR.namePrefix = "schong";
        UISpriteAnimation animationL = this.leftAnim.gameObject.AddComponent<UISpriteAnimation>();
        animationL.framesPerSecond = 8;
        animationL.namePrefix = "schong";
        RechargeManager.Get().AddRechargeAniObj(m_Board.chargeButton, true);
        // Kept so setTakenButton can show or hide the claim button's effect.
        this.takenEffect = RechargeManager.Get().AddRechargeAniObj(m_Board.takenButton, false);
    }
    
    private void SendGetVipAward(GameObject sender)
    {
        // The sprite name doubles as state: setTakenButton sets "openshop" once the displayed
        // level is already claimed.
        if (takeButtonText.spriteName == "openshop")
        {
            ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_LIMTTIME);
            return;
        }
        SendGetVipAwardMsg sendMsg = new SendGetVipAwardMsg();
        sendMsg.m_VipLv = this.displayVipLevel;
        sendMsg.Send();
    }
    
    private void chargeClick()
    {
        RechargeManager.Get().Show(true);
        return;
    }
    
    public void RecvGetVipAward()
    {
        if (m_Board != null)
        {
            this.setTakenButton();
        }
    }
    
    public void refresh()
    {
        // Max keeps the level at least 1 even if getDisplayLevel returns less, which happens when
        // vipLevelCount is 0 or below.
        this.displayVipLevel = Mathf.Max(1, this.getDisplayLevel());
        if (m_Board != null)
        {
            this.setPageButtonAnim();
            this.fillPage();
        }
    }
    
    public void refresh_page(int index)
    {
        // For example, index 0 becomes 1, and an index above the table's top level becomes
        // vipLevelCount.
        this.displayVipLevel = Mathf.Clamp(index, 1, this.vipLevelCount);
        if (m_Board != null)
        {
            this.setPageButtonAnim();
            this.fillPage();
        }
    }
    
    public void refreshMoney()
    {
        if (this.NeededCharge != null)
        {
            this.NeededCharge.text = this.getNeededChargeString();
        }
    }
    
    /// <summary>
    /// True if any level from 1 up to the player's current VIP level is unclaimed; false at VIP 0.
    /// </summary>
    public bool hasNotTakenAward()
    {
        for (int vipLevel = 1; vipLevel <= this.CurRoleVip; vipLevel++)
        {
            if (!this.vipAwardDidTaken(vipLevel))
            {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Returns the first unclaimed level below NextRoleVip, otherwise NextRoleVip. For example, at
    /// VIP 3 with levels 1 and 2 claimed it returns 3; with 1 to 3 all claimed it returns 4,
    /// previewing the next level.
    /// </summary>
    private int getDisplayLevel()
    {
        for (int vipLevel = 1; vipLevel < this.NextRoleVip; vipLevel++)
        {
            if (!this.vipAwardDidTaken(vipLevel))
            {
                return vipLevel;
            }
        }
        return this.NextRoleVip;
    }
    
    private void fillPage()
    {
        string vipID = this.displayVipLevel.ToString();
        // Turns <...> tags in the table text into the [...] form that NGUI labels read as markup.
        this.DetailText.text = this.vipTable.GetIniData(vipID, "detail").Replace('<', '[').Replace('>', ']');
        this.CurrentVip.text = this.getVipString(this.CurRoleVip);
        // Shows the higher of the displayed level and the player's next level. At VIP 2 viewing
        // level 5, this is 5; viewing level 1, it is 3.
        this.NextVip.text = this.getVipString(this.DisplayNextLevel);
        this.NeededCharge.text = this.getNeededChargeString();
        this.generateList();
        // The pool is resized to the number of entries before strings are assigned by index.
        this.itemPool.resize(this.vipBoardItemPropList.Count);
        int index0 = 0;
        int size0 = this.vipBoardItemPropList.Count;
        for (; index0 < size0; index0++)
        {
            this.itemPool[index0] = this.vipBoardItemPropList[index0] as string;
        }
        // The arrows are disabled at the two ends of the level range.
        if (this.displayVipLevel == 1)
        {
            MailBoxBoardManager.setButtonActive(m_Board.leftButton, false);
        }
        else
        {
            MailBoxBoardManager.setButtonActive(m_Board.leftButton, true);
        }
        if (this.displayVipLevel == this.vipLevelCount)
        {
            MailBoxBoardManager.setButtonActive(m_Board.rightButton, false);
        }
        else
        {
            MailBoxBoardManager.setButtonActive(m_Board.rightButton, true);
        }
        this.setTakenButton();
        return;
    }
    
    private void setTakenButton()
    {
        int vipFlag = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iVipFlag;
        // Bit test for the displayed level; for level 3 the mask is 1 << 2 = 4.
        int temp = vipFlag & 1 << this.displayVipLevel - 1;
        // The claim button is active only once the player's VIP level reaches the displayed level.
        if (GameMain.m_sGameMain.m_Me.GetVipLv() < this.displayVipLevel)
        {
            MailBoxBoardManager.setButtonActive(m_Board.takenButton, false);
            if (this.takenEffect != null)
            {
                this.takenEffect.SetActiveRecursively(false);
            }
        }
        else
        {
            MailBoxBoardManager.setButtonActive(m_Board.takenButton, true);
            if (this.takenEffect != null)
            {
                this.takenEffect.SetActiveRecursively(true);
            }
        }
        // This runs after the level check and overrides it for claimed levels. The button stays
        // active, its effect is hidden, and it switches to the shop sprite that SendGetVipAward
        // checks.
        if (temp > 0)
        {
            MailBoxBoardManager.setButtonActive(m_Board.takenButton, true);
            this.takenEffect.SetActiveRecursively(false);
            this.takeButtonText.spriteName = "openshop";
        }
        else
        {
            this.takeButtonText.spriteName = "lingqu";
        }
        // Resizes the sprite to match the newly chosen image.
        this.takeButtonText.MakePixelPerfect();
        return;
    }
    
    private bool vipAwardDidTaken(int vipLevel)
    {
        int vipFlag = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iVipFlag;
        // Level n maps to bit n-1, so level 1 is bit 0.
        int temp = vipFlag & 1 << vipLevel - 1;
        if (temp > 0)
        {
            return true;
        }
        return false;
    }
    
    private void generateList()
    {
        // Reads up to five onceItem columns, then onceEquipe1 and oncePartner1; "0" marks an empty
        // column. Each entry that previews a model replaces the preview material, so the last one
        // wins. val counts previews, and with none, getWeapon(0) is shown.
        this.vipBoardItemPropList.Clear();
        m_Board.modelView.GetComponent<UITexture>().material = null;
        int val = 0;
        string vipID = this.displayVipLevel.ToString();
        string item = "0";
        int i = 1;
        for (; i <= 5; i++)
        {
            item = this.vipTable.GetIniData(vipID, "onceItem" + i);
            if (item != "0")
            {
                this.vipBoardItemPropList.Add(item);
            }
            // For an empty "0" column the split yields one token, so the weapon check below is
            // skipped.
            string[] weapon = item.Split(new char[]
            {
                ';'
            });
            // An item entry previews a model only when its third ';' field is "1", as in
            // "1001;1;1".
            if (weapon.Length > 2 && weapon[2] == "1")
            {
                int weaponId = int.Parse(item.Split(new char[]
                {
                    ';'
                })[0]);
                UICharacterManager.Get().setRatio(m_Board.modelView.localScale.x, m_Board.modelView.localScale.y, 1.2f);
                m_Board.modelView.GetComponent<UITexture>().material = UICharacterManager.Get().getWeapon(weaponId);
                val++;
            }
        }
        // A present equipment entry always previews, replacing any weapon preview picked above.
        item = this.vipTable.GetIniData(vipID, "onceEquipe1");
        if (item != "0")
        {
            this.vipBoardItemPropList.Add(item);
            int weaponId = int.Parse(item.Split(new char[]
            {
                ';'
            })[0]);
            UICharacterManager.Get().setRatio(m_Board.modelView.localScale.x, m_Board.modelView.localScale.y, 1.2f);
            m_Board.modelView.GetComponent<UITexture>().material = UICharacterManager.Get().getWeapon(weaponId);
            val++;
        }
        item = this.vipTable.GetIniData(vipID, "oncePartner1");
        if (item != "0")
        {
            this.vipBoardItemPropList.Add(item);
            UICharacterManager.Get().setRatio(m_Board.modelView.localScale.x, m_Board.modelView.localScale.y, 1.2f);
            m_Board.modelView.GetComponent<UITexture>().material = UICharacterManager.Get().getWeapon(int.Parse(item.Split(new char[]
            {
                ';'
            })[0]));
            val++;
        }
        if (val == 0)
        {
            UICharacterManager.Get().setRatio(m_Board.modelView.localScale.x, m_Board.modelView.localScale.y, 1.2f);
            m_Board.modelView.GetComponent<UITexture>().material = UICharacterManager.Get().getWeapon(0);
        }
    }
    
    /// <summary>
    /// Builds a DataGeneral holding only the initial weapon from the newplayer table's iniWeaponID
    /// column; int.Parse throws if that cell is not numeric.
    /// </summary>
    private DataGeneral getGeneralData(int id)
    {
        DataGeneral general = new DataGeneral();
        general.m_iGeneralId = id;
        Table table = TableManager.Get().GetTableFrom("newplayer");
        int iniWeaponId = int.Parse(table.GetIniData(id.ToString(), "iniWeaponID"));
        Item weapon = Item.GetItem(iniWeaponId, 0);
        general.m_EquipList.Add(weapon);
        return general;
    }
    
    public UILabel CurrentVip { get; set; }
    
    public UILabel NextVip { get; set; }
    
    public UILabel NeededCharge { get; set; }
    
    public UILabel DetailText { get; set; }
    
    private void close()
    {
        this.Show(false);
    }
    
    private void right()
    {
        // Page changes are ignored while UICharacterManager reports a weapon still loading.
        if (UICharacterManager.Get().loadingWeapon)
        {
            return;
        }
        if (this.displayVipLevel == this.vipLevelCount)
        {
            return;
        }
        this.displayVipLevel++;
        this.setPageButtonAnim();
        this.fillPage();
    }
    
    private void left()
    {
        if (UICharacterManager.Get().loadingWeapon)
        {
            return;
        }
        if (this.displayVipLevel == 1)
        {
            return;
        }
        this.displayVipLevel--;
        this.setPageButtonAnim();
        this.fillPage();
    }
    
    private void setPageButtonAnimVisible(UISprite sp, bool visible)
    {
        sp.gameObject.active = visible;
    }
    
    private void setPageButtonAnim()
    {
        this.setPageButtonAnimVisible(this.rightAnim, this.hasRightAward());
        this.setPageButtonAnimVisible(this.leftAnim, this.hasLeftAward());
    }
    
    /// <summary>
    /// Checks the levels above the displayed one up to the player's VIP level. At display 2 and VIP
    /// 5 it checks levels 3, 4 and 5.
    /// </summary>
    private bool hasRightAward()
    {
        if (this.displayVipLevel == this.vipLevelCount)
        {
            return false;
        }
        for (int level = this.displayVipLevel + 1; level < this.CurRoleVip + 1; level++)
        {
            if (!this.vipAwardDidTaken(level))
            {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Checks the levels below both the displayed level and NextRoleVip. At display 6 and VIP 3 it
    /// checks levels 1 to 3.
    /// </summary>
    private bool hasLeftAward()
    {
        if (this.displayVipLevel == 1)
        {
            return false;
        }
        for (int level = 1; level < Mathf.Min(this.displayVipLevel, this.NextRoleVip); level++)
        {
            if (!this.vipAwardDidTaken(level))
            {
                return true;
            }
        }
        return false;
    }
    
    private int CurRoleVip
    {
        get
        {
            return GameMain.m_sGameMain.m_Me.GetVipLv();
        }
    }
    
    private int NextRoleVip
    {
        get
        {
            // Capped at vipLevelCount, so a player at the top level gets that same level back.
            return Mathf.Min(this.vipLevelCount, this.CurRoleVip + 1);
        }
    }
    
    private int DisplayNextLevel
    {
        get
        {
            return Mathf.Max(this.displayVipLevel, this.NextRoleVip);
        }
    }
    
    /// <summary>
    /// Level 0 uses its own dictionary text; other levels are wrapped between two dictionary texts.
    /// </summary>
    private string getVipString(int level)
    {
        if (level == 0)
        {
            return GameUI.Get().GetDicText(10337);
        }
        return GameUI.Get().GetDicText(10336) + level + GameUI.Get().GetDicText(10338);
    }
    
    public string getNeededChargeString()
    {
        // Charge still needed for DisplayNextLevel. With reqPay 500 and 320 charged, the result is
        // "180" plus the suffix text; a negative rest shows "-". Convert.ToInt32 throws on a
        // non-numeric cell.
        int rest = System.Convert.ToInt32(this.vipTable.GetIniData(this.DisplayNextLevel.ToString(), "reqPay")) - GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurChongZhiMoney;
        if (rest < 0)
        {
            return "-";
        }
        return rest + GameUI.Get().GetDicText(10296);
    }
}



/// <summary>
/// Wraps one slot transform and the BagItemBroad on it that displays the item.
/// </summary>
internal class VipBoardItem
{
    private Transform ts;
    private BagItemBroad itemBoard;
    /// <summary>
    /// Starts true, so the active setter treats a new slot as already visible and only calls
    /// SetActiveRecursively when the value changes.
    /// </summary>
    private bool enable = true;
    
    public VipBoardItem(Transform ts)
    {
        this.ts = ts;
        this.itemBoard = ts.GetComponent<BagItemBroad>();
        return;
    }
    
    public void setIdAndCount(int id, int count)
    {
        // Looks up the item, overwrites its count, then redraws the slot.
        this.itemBoard.m_Item = Item.GetItem(id, 0);
        this.itemBoard.m_Item.attribute_normal.count = count;
        this.itemBoard.Refresh(this.itemBoard.m_Item);
        return;
    }
    
    public void setXPosition(int x)
    {
        Vector3 pos = this.ts.localPosition;
        pos.x = x;
        // Only x changes; y and z keep the values copied from the template.
        this.ts.transform.localPosition = pos;
        return;
    }
    
    public void destroy()
    {
        NGUITools.Destroy(this.ts.gameObject);
        return;
    }
    
    public bool active
    {
        get
        {
            return this.enable;
        }
        set
        {
            if (this.enable != value)
            {
                this.ts.gameObject.SetActiveRecursively(value);
                this.enable = value;
            }
        }
    }
    
    /// <summary>
    /// Missing or non-numeric fields become 0. "1001;5;1" gives id 1001 and count 5 with the third
    /// field ignored, while "abc" gives 0 and 0.
    /// </summary>
    public VipBoardItemProp getItemProp(string idAndCount)
    {
        VipBoardItemProp prop = new VipBoardItemProp();
        string[] tokens = idAndCount.Split(new char[]
        {
            ';'
        });
        if (tokens.Length > 0)
        {
            if (!int.TryParse(tokens[0], out prop.id))
            {
                prop.id = 0;
            }
        }
        else
        {
            prop.id = 0;
        }
        if (tokens.Length > 1)
        {
            if (!int.TryParse(tokens[1], out prop.count))
            {
                prop.count = 0;
            }
        }
        else
        {
            prop.count = 0;
        }
        return prop;
    }
}




/// <summary>
/// Plain id and count pair produced by getItemProp.
/// </summary>
internal class VipBoardItemProp
{
    public int id;
    public int count;
    
    public VipBoardItemProp()
    {
        
    }
}
