/// <summary>
/// Hosts a two-tab panel that switches between the VIP board and the LeiChong board, each driven by
/// its own singleton manager. Show requests the shared panel asset once through EUI, and initBoard
/// runs as the load callback. That callback restyles background sprites, hooks the close and tab
/// buttons, initializes both child boards, then applies curOpenTab. Callers set curOpenTab through
/// ShowTab or ShowPage before showing, so the stored tab decides which child board is visible.
/// </summary>
public class VipAndLeiChongBoardManager : UIBase
{
    public VipAndLeiChongBoard m_Board;
    private static VipAndLeiChongBoardManager m_Instance;
    /// <summary>
    /// Kept between openings; starts as VIP (0) until a caller or a tab click changes it.
    /// </summary>
    private VipAndLeiChongBoardManager.ECurOpenTab curOpenTab;
    private UICheckbox vipTab;
    private UICheckbox lcTab;
    
    public VipAndLeiChongBoardManager()
    {
        
    }
    
    public static VipAndLeiChongBoardManager Get()
    {
        // Lazy creation, so Init runs once, on the first Get.
        if (m_Instance == null)
        {
            m_Instance = new VipAndLeiChongBoardManager();
            m_Instance.Init();
        }
        return m_Instance;
    }
    
    public override void Init()
    {
        m_Name = "VipAndLeiChongBoardManager";
        m_SrcName = "VipAndLeiChongBoard";
        new PriorityUI(this, PriorityType.PRIOR_VIP, WeightType.WEIGHT_ONE, true);
    }
    
    public override void Show(bool isShow)
    {
        // With the VIP switch off, Show returns at once, so it neither shows nor hides the panel.
        if (!UISwitch.m_vipSwitch)
        {
            return;
        }
        PrioritySet(isShow);
        // The asset is requested only once. Until initBoard has run, m_Board can still be null and
        // the block below is skipped.
        if (!this.m_is_SendLoad)
        {
            this.m_is_SendLoad = true;
            EUI.Get().Load(this.m_SrcName, new EUISectionFunc(this.initBoard), isShow);
        }
        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                // Each opening reapplies the stored tab so the right child board is shown.
                switchTab(this.curOpenTab);
            }
        }
    }
    
    public void ShowPage(VipAndLeiChongBoardManager.ECurOpenTab tab, int page)
    {
        this.curOpenTab = tab;
        this.Show(true);
        // The page number is boxed as the argument for _showPage. That method returns false while
        // the board is not loaded yet and hands the result back to LoadCommond.
        new LoadCommond(new LoadFuncWithArg(this._showPage), page);
    }
    
    private bool _showPage(object page)
    {
        if (m_Board == null)
        {
            return false;
        }
        if (this.curOpenTab == VipAndLeiChongBoardManager.ECurOpenTab.VIP)
        {
            VipBoardManager.Get().showPage((int)page);
        }
        else
        {
            LeiChongBoardManager.Get().showPage((int)page);
        }
        return true;
    }
    
    public void ShowTab(VipAndLeiChongBoardManager.ECurOpenTab curOpenTab)
    {
        this.curOpenTab = curOpenTab;
        this.Show(true);
        return;
    }
    
    private void switchTab(VipAndLeiChongBoardManager.ECurOpenTab curOpenTab)
    {
        this.curOpenTab = curOpenTab;
        if (this.curOpenTab == VipAndLeiChongBoardManager.ECurOpenTab.VIP)
        {
            VipBoardManager.Get().Show(true);
            LeiChongBoardManager.Get().Show(false);
            if (!this.vipTab.isChecked)
            {
                this.vipTab.isChecked = true;
            }
        }
        else
        {
            VipBoardManager.Get().Show(false);
            LeiChongBoardManager.Get().Show(true);
            if (!this.lcTab.isChecked)
            {
                this.lcTab.isChecked = true;
            }
        }
        return;
    }
    
    private void initBoard(bool isShow)
    {
        // Every sliced sprite under the common area gets the public background atlas. Sprites
        // whose name contains "bg" are recolored: depth 0 takes m_BGColor1 and any other depth
        // takes m_BGColor2.
        UISlicedSprite[] slicedSpList = m_Board.common.GetComponentsInChildren<UISlicedSprite>();
        int index0 = 0;
        int size0 = System.Linq.Enumerable.Count(slicedSpList);
        for (; index0 < size0; index0++)
        {
            UISlicedSprite b = slicedSpList[index0];
            b.atlas = GameUI.Get().m_PubBGAtlas;
            if (b.name.Contains("bg"))
            {
                if (b.depth == 0)
                {
                    b.color = GameUI.Get().m_BGColor1;
                }
                else
                {
                    b.color = GameUI.Get().m_BGColor2;
                }
            }
        }
        this.vipTab = m_Board.vipTab.GetComponentInChildren<UICheckbox>();
        this.lcTab = m_Board.lcTab.GetComponentInChildren<UICheckbox>();
        m_Board.closeButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(this.close);
        m_Board.vipTab.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(this.vipClick);
        m_Board.lcTab.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(this.lcClick);
        // Both child boards are initialized before switchTab, because switchTab calls Show on both
        // of them.
        VipBoardManager.Get().initBoard(true);
        LeiChongBoardManager.Get().initBoard(true);
        // Applies a tab that was requested before the asset finished loading.
        this.switchTab(this.curOpenTab);
        return;
    }
    
    private void close()
    {
        this.Show(false);
    }
    
    private void vipClick()
    {
        this.curOpenTab = VipAndLeiChongBoardManager.ECurOpenTab.VIP;
        this.switchTab(this.curOpenTab);
        return;
    }
    
    private void lcClick()
    {
        this.curOpenTab = VipAndLeiChongBoardManager.ECurOpenTab.LEICHONG;
        this.switchTab(this.curOpenTab);
        return;
    }
    
    public enum ECurOpenTab
    {
        VIP = 0, 
        LEICHONG = 1, 
    }
}
