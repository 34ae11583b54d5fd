/*
 * Drives a reward screen that shows a star rating, a money total, per-slot experience and level
 * changes, and then a draw of four cards. Awake links this component to RewardManager, records the
 * home positions of cards 1 to 3 and registers guide targets. ShowScene then resets the view with
 * init before filling it from RewardManager's data. The shuffle coroutine animates the cards and
 * makes them clickable, xuanpaiyi sends a card-choice message with the clicked index, and
 * Setjiangli reveals an item on a card. Leaving or restarting goes through exit, CloseBroad or a
 * confirmation popup built in ShowTipScene, and each of these ends in a scene-change request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RewardBroad : MonoBehaviour
{
    public ArrayList m_alGudingJiangli = new ArrayList();
    public ArrayList m_alSuijijiangli = new ArrayList();
    /// <summary>
    /// Draw cards, at least four. Index 0 is the point the shuffle gathers onto, and indices 1 to 3
    /// are the cards that move, with their home positions kept in m_pOld.
    /// </summary>
    public GameObject[] m_goSuijiJiangli;
    /// <summary>
    /// Fixed-reward slots. Slot 0 pairs with the money label, slot 1 with the player, and later
    /// slots with partners, as laid out by SetGudingjiangli.
    /// </summary>
    public GameObject[] m_goGudingJiangli;    
    public UILabel[] m_GuDingJiangLiName;
    public UILabel[] m_GuDingJiangLiExp;
    public byte[] m_bChengji;
    public GameObject m_button;
    public UISlicedSprite m_uisButton;
    public UILabel m_timelabel;
    public UISprite[] m_XingxingSprites;
    public UILabel[] m_GuDingJiangLiLabelContext;
    public UISprite m_uisButtonText;
    public GameObject m_ChouJiangPanel;

    /// <summary>
    /// Exit and restart buttons, found under ChouJiangPanel in Awake and shown or hidden together
    /// by SetExitRestartButtonState.
    /// </summary>
    private GameObject m_ExitObj, m_ContinueObj;
    
    /// <summary>
    /// Restart figures stored by SetRestartData and read by RestartScene to choose which popup to
    /// show.
    /// </summary>
    private int m_CurCount, m_SumCount, m_CostMoney;
    /// <summary>
    /// Popup settings built on the first ShowTipScene call and reused afterwards; only the texts
    /// are refreshed on each call.
    /// </summary>
    private Deploy dep;
    /// <summary>
    /// Popup type last shown (0, 1 or 2). CloseScene uses it to hide Popbox1 for type 2 and Popbox2
    /// for the others.
    /// </summary>
    private int m_SceneType; 
    
    public UIFont m_MyJiangLiFont;

    /// <summary>
    /// Home local positions of cards 1 to 3, where m_pOld[i] belongs to card i+1. They are captured
    /// in Awake and restored by init and at the end of shuffle.
    /// </summary>
    Vector3[] m_pOld = new Vector3[3];
	
    void Awake()
    {
        // Adds the manager to the game list and stores this board in the manager's m_RB.
        GameUI.Get().m_GameList.Add(RewardManager.Get());
        RewardManager.Get().m_RB = this;
        m_ExitObj = transform.FindChild("ChouJiangPanel/CloseButton").gameObject;
        m_ContinueObj = transform.FindChild("ChouJiangPanel/RestartButton").gameObject;
        SetFont();
        GameUI.Get().SetPublicBg(transform.FindChild("BgPanel/PublicBgPanel"));
        GameUI.Get().SetPublicBg(m_ChouJiangPanel.transform.FindChild("SlicedSprite (zheng)41"));
        GameUI.Get().SetPublicBg(m_ChouJiangPanel.transform.FindChild("SlicedSprite (zheng)42"));
        GameUI.Get().SetPublicBg(m_ChouJiangPanel.transform.FindChild("SlicedSprite (zheng)43"));
        
        // Needs at least four cards. The positions are copied here, before any tween runs, which
        // is what lets init and shuffle put cards 1 to 3 back.
        for(int i=0;i<m_pOld.Length;i++)
        {
            m_pOld[i]=m_goSuijiJiangli[i+1].transform.localPosition;
        }

        // Registers three guide targets under key 13 as steps 1 to 3: KaiShiChouJiangButton, the
        // jiangli2 child and CloseButton.
        NewComerGuideManager.Get().m_Dic[13].Add(1, transform.FindChild("ChouJiangPanel/KaiShiChouJiangButton").gameObject);
        NewComerGuideManager.Get().m_Dic[13].Add(2, transform.FindChild("ChouJiangPanel/jiangli2").gameObject);
        NewComerGuideManager.Get().m_Dic[13].Add(3, transform.FindChild("ChouJiangPanel/CloseButton").gameObject);
        
        RewardManager.Get().Show(true);
        RewardManager.Get().SetShieldObjParent(transform);
    }

    public void ShowScene()
    {
        // init has to run first because it blanks the labels and icons that InitAwardData then
        // fills.
        init();
        InitAwardData();        
        RewardManager.Get().ShieldOtherOp(false);
        // Scales the draw panel to zero so it stays hidden until ShowChouJiangPanel restores unit
        // scale.
        m_ChouJiangPanel.transform.localScale = Vector3.zero;
    }

    private void InitAwardData()
    {
        FinishStarAction.index = 0;
        SetZongheChengji(RewardManager.Get().m_ZhongHeChengJi);
        int i = 0;
        // The reward's position in the list picks its slot, and SetGudingjiangli shifts that
        // position by one.
        foreach (GuDingJiangLi g in RewardManager.Get().gudingjiangli)
        {
            SetGudingjiangli(g, i);
            i ++;
        }
        i = 0;
        // Each random reward becomes an Item whose count is overwritten with the reward's count.
        // SetSuijiJiangli ignores any position past 3.
        foreach (jiangli j in RewardManager.Get().suijijiangl)
        {
            Item tempItem = Item.GetItem(j.id, 1);
            tempItem.attribute_normal.count = j.count;
            SetSuijiJiangli(tempItem, i);
            i ++;
        }

        SetRestartData(RewardManager.Get().m_CurCount,RewardManager.Get().m_SumCount,RewardManager.Get().m_CostMoney);
    }

    public void ShowChouJiangPanel()
    {
        // The scale is written only when it differs from one, so repeated calls leave an already
        // open panel as it is.
        if (m_ChouJiangPanel.transform.localScale != Vector3.one)
        {
            m_ChouJiangPanel.transform.localScale = Vector3.one;
        }
    }


    private void SetFont()
    {
        // BroadcastMessage reaches this object and all of its children. DontRequireReceiver lets
        // objects that lack these methods pass without an error.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelColor", new Color(0.89411765f, 0.81960785f, 0.7019608f, 1), SendMessageOptions.DontRequireReceiver);
    }

    public void init()
    {
        foreach (UILabel tempLabel in m_GuDingJiangLiLabelContext)
        {
            tempLabel.text = string.Empty;
        }
        foreach (GameObject temp in m_goGudingJiangli)
        {
            // Clearing the atlas blanks each fixed-reward icon until SetGudingjiangli assigns a
            // new one.
            temp.GetComponent<UISlicedSprite>().atlas = null;
        }
        // A countdown label is created here on first use if none was assigned.
        if (m_timelabel == null)
        {
            m_timelabel = NGUITools.AddWidget<UILabel>(gameObject);
        }
        RewardManager.Get().m_RewardNum = 0;
        m_timelabel.text = string.Empty;
        // Re-enables the start button, which shuffle disables.
        m_button.collider.enabled = true;
        m_uisButton.spriteName = "anniu1_tongguang (1)";
        m_uisButton.enabled = true;
        m_uisButtonText.enabled = true;
        
        SetExitRestartButtonState(false);


        // Puts cards 1 to 3 back at their Awake positions, undoing any movement left by a shuffle.
        for (int i = 0; i < m_pOld.Length; i++)
        {
            m_goSuijiJiangli[i+1].transform.localPosition = m_pOld[i];
        }

        // Clears the rotation and tip text on every card, card 0 included.
        for (int  i= 0; i < m_goSuijiJiangli.Length;  i++)
        {
            m_goSuijiJiangli[i].transform.localEulerAngles = Vector3.zero;
            SetRewardTipLabel(-1, i);
        }

        // Marks the shuffle animation as not done; shuffle sets this flag to true when it ends.
        RewardManager.Get().m_IsFinishRotationAni = false;
    }

    public void  SetZongheChengji(byte b)
    {
        for (int i = 0; i < m_XingxingSprites.Length; i++)
        {
            // Each star object's name must parse as a byte, because Convert.ToByte throws
            // otherwise. A star is lit when that number is at most 4 - b. With stars named 1 to 3,
            // b = 1 lights all three, b = 2 lights stars 1 and 2, and b = 5 lights none.
            if (Convert.ToByte(m_XingxingSprites[i].name) <= 4 - b)
            {
                m_XingxingSprites[i].spriteName = "xingxing";
            }
            else
            {
                m_XingxingSprites[i].spriteName = "xingxing-beijing";
            }
        }
    }

    public void SetGudingjiangli(GuDingJiangLi tempJiangLi,int index)
    {

        // Only the first reward also fills slot 0, with the money total and the number its
        // FinishLabelAction counts to; its name and exp labels are blanked.
        if (index == 0)
        {            
            m_GuDingJiangLiLabelContext[index].text = RewardManager.Get().money.ToString();
            m_GuDingJiangLiLabelContext[index].transform.GetComponent<FinishLabelAction>().m_Num = RewardManager.Get().money;
            m_GuDingJiangLiName[index].text = string.Empty;
            m_GuDingJiangLiExp[index].text  = string.Empty;
        }
        // From here on the slot is one past the reward's position: reward 0 goes to slot 1, and
        // reward 2 goes to slot 3.
        index++;

        UISlicedSprite spr;
        // Slot 1 shows the player's own head image and name; tempJiangLi supplies only the levels
        // for it.
        if (index == 1)
        {
            spr = m_goGudingJiangli[index].GetComponent<UISlicedSprite>();
            spr.atlas = GameUI.Get().m_HeadsAtlas;
            spr.spriteName = MusterBroad.GetHeadImgName(GameMain.m_sGameMain.m_Me.m_PlayerData.m_HeadImgID);
            m_GuDingJiangLiName[index].text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Name.ToString();
        }
        else
        {
            // A partner id of 0 is treated as an empty slot. Its labels are cleared, the name
            // label's parent is deactivated together with its children, and the exp and level text
            // below is skipped.
            if (tempJiangLi.partnerId == 0)
            {
                m_GuDingJiangLiName[index].text = string.Empty;
                m_GuDingJiangLiExp[index].text = string.Empty;
                m_GuDingJiangLiLabelContext[index].text = string.Empty;
                m_GuDingJiangLiName[index].gameObject.transform.parent.gameObject.SetActiveRecursively(false);
                return;
            }

            // Other slots take their atlas, sprite and name from the item entry for the partner
            // id. The parent is re-activated in case an earlier fill hid it.
            Item tmepItem = Item.GetItem(tempJiangLi.partnerId, 0);
            spr = m_goGudingJiangli[index].GetComponent<UISlicedSprite>();
            spr.atlas = GameUI.Get().GetAtlasByName(tmepItem.attribute_normal.atlas);
            spr.spriteName = tmepItem.attribute_normal.spriteName;
            m_GuDingJiangLiName[index].text = tmepItem.attribute_normal.name;
            m_GuDingJiangLiName[index].gameObject.transform.parent.gameObject.SetActiveRecursively(true);
        }

        // Every filled slot shows the same exp total from the manager.
        m_GuDingJiangLiExp[index].text = RewardManager.Get().exp.ToString();
        // Equal levels give just the level plus text 10284, for example 5 followed by that text. A
        // change gives the old and new levels, for example 5->6, followed by the same text.
        if (tempJiangLi.oldLevel == tempJiangLi.newLevel)
        {
            m_GuDingJiangLiLabelContext[index].text =
                tempJiangLi.oldLevel + GameUI.Get().GetDicText(10284);
        }
        else
        {
            m_GuDingJiangLiLabelContext[index].text = 
                tempJiangLi.oldLevel + "->" + tempJiangLi.newLevel + GameUI.Get().GetDicText(10284);
        }
        m_GuDingJiangLiExp[index].transform.GetComponent<FinishLabelAction>().m_Num = RewardManager.Get().exp;
    }

    public void SetRestartData(int CurCount, int SumCount, int CostMoney)
    {
        m_CurCount = CurCount;
        m_SumCount = SumCount;
        m_CostMoney = CostMoney;
    }

    public void SetSuijiJiangli(Item item,int index)
    {
        // Null items and indices outside 0 to 3 are ignored.
        if (item != null && index<4 && index>-1)
        {
            XuanpaiBroad temp = m_goSuijiJiangli[index].GetComponent<XuanpaiBroad>();
            temp.setstata2(item);
        }
    }

    string timetostring(int cdTime)
    {
        // Starting from null works because C# string concatenation treats null as empty. For
        // example, 3725 seconds gives 01:02:05, 0 gives 00:00:00, and hours above 99 keep all of
        // their digits.
        string sTime = null;
        int hettmp = cdTime / 3600;
        if (hettmp > 9)
        {
            sTime += hettmp.ToString();
        }
        else if (hettmp > 0)
        {
            sTime += "0" + hettmp.ToString();
        }
        else
        {
            sTime += "00";
        }
        sTime += ":";
        int mettmp = cdTime%3600 / 60;
        if (mettmp > 9)
        {
            sTime += mettmp.ToString();
        }
        else if (mettmp > 0)
        {
            sTime += "0" + mettmp.ToString();
        }
        else
        {
            sTime += "00";
        }
        sTime += ":";
        int secondtmp = cdTime % 60;
        if (secondtmp > 9)
        {
            sTime += secondtmp.ToString();
        }
        else if (secondtmp > 0)
        {
            sTime += "0" + secondtmp.ToString();
        }
        else
        {
            sTime += "00";
        }
        return sTime;
    }

    IEnumerator shuffle()
    {
        // The coroutine runs four half-second steps, about two seconds in all. The start button
        // stays disabled, and the cards become clickable only at the end.
        m_button.collider.enabled = false;
        m_uisButton.enabled = false;
        m_uisButtonText.enabled = false;

        for (int i = 0; i < 4; i++)
        {
                m_goSuijiJiangli[i].GetComponent<XuanpaiBroad>().setstata1();
        }

        // Cards 1 to 3 gather on card 0's position, turn, turn back, and then return to their
        // m_pOld homes.
        Vector3 p = m_goSuijiJiangli[0].transform.localPosition;

        for (int i =1; i<4; i++)
        {
            TweenPosition.Begin(m_goSuijiJiangli[i], 0.5f, p);
        }

        yield return new WaitForSeconds(0.5f);

        for(int i=1;i<4;i++)
        {
            TweenRotation.Begin(m_goSuijiJiangli[i], 0.5f, new Quaternion(0f,0f,180f,0.5f));
        }

        yield return new WaitForSeconds(0.5f);
        for (int i = 1; i < 4; i++)
        {
            TweenRotation.Begin(m_goSuijiJiangli[i], 0.5f, new Quaternion(0f, 0f, 0f, 0.5f));
        }
        yield return new WaitForSeconds(0.5f);
        for (int i = 1; i < 4; i++)
        {
            TweenPosition.Begin(m_goSuijiJiangli[i], 0.5f, m_pOld[i-1]);
        }
        yield return new WaitForSeconds(0.5f);
        // The colliders turn on, and each card shows the current draw cost, only once the cards
        // are back home.
        setsuijicollider(true);
        for (int i = 0; i < m_goSuijiJiangli.Length; i++)
        {
            SetRewardTipLabel(RewardManager.Get().GetRewardCost(), i);
        }
        // init clears this flag again.
        RewardManager.Get().m_IsFinishRotationAni = true;
    }

    private void SetRewardTipLabel(int cost,int index)
    {
        // Cards without a TipLabel child are skipped. A card that has one must also have a
        // Tip1Label child.
        if (m_goSuijiJiangli[index].transform.FindChild("TipLabel") != null)
        {
            UILabel TipLabel = m_goSuijiJiangli[index].transform.FindChild("TipLabel").GetComponent<UILabel>();
            UILabel TipLabel1 = m_goSuijiJiangli[index].transform.FindChild("Tip1Label").GetComponent<UILabel>();
            // The reward font and size 32 are applied only when a label's font differs, so
            // repeated calls do not reapply them.
            if (TipLabel.font != m_MyJiangLiFont)
            {
                TipLabel.SetLabel(m_MyJiangLiFont, -1);
                TipLabel.SetLabelSize(32);
            }
            if (TipLabel1.font != m_MyJiangLiFont)
            {
                TipLabel1.SetLabel(m_MyJiangLiFont, -1);
                TipLabel1.SetLabelSize(32);
            }

            // A cost of -1 clears both labels, and 0 shows texts 10531 and 10570. Any other value
            // is passed as the format argument to texts 10532 and 10570.
            switch (cost)
            {
                case -1:
                    TipLabel.text = string.Empty;
                    TipLabel1.text = string.Empty;
                    break;
                case 0:
                    TipLabel.text = GameUI.Get().GetDicText(10531);
                    TipLabel1.text= GameUI.Get().GetDicText(10570);
                    break;
                default:                    
                    TipLabel.text = string.Format(GameUI.Get().GetDicText(10532), cost);
                    TipLabel1.text= string.Format(GameUI.Get().GetDicText(10570), cost);
                    break;
            }
        }
    }

    private void setsuijicollider(bool enable)
    {
        // Only the first four cards are switched.
        for (int i=0;i<4;i++)
        {
            m_goSuijiJiangli[i].collider.enabled = enable;    
        }   
    }
    
    private void xuanpaiyi(GameObject go)
    {
        if (go != null)
        {
            for(int i=0;i<4;i++)
            {
                // The clicked object is matched against cards 0 to 3, and its position becomes the
                // index that is sent.
                if (m_goSuijiJiangli[i].Equals(go))
                {
                    // When the current draw cost exceeds the player's yuanbao, a shortage notice
                    // is shown and nothing is sent.
                    if (RewardManager.Get().GetRewardCost() > GameMain.m_sGameMain.m_Me.GetYuanBao())
                    {
                        ScreenFlowWordMgr.Get().YuanBaoBuZu();
                        return;
                    }
                    SendNM_CHOSECARDOK NC = new SendNM_CHOSECARDOK();
                    NC.index = (byte)i;

                    NC.Send();
                    break;
                }
            }
        }
    }

    public void Setjiangli(Item item,byte myIndex)
    {       
        // Only cards 0 to 3 are filled. The filled card's collider is turned off so the card
        // cannot be picked again.
        if (myIndex > -1 && myIndex < 4)
        {
            m_goSuijiJiangli[myIndex].GetComponent<XuanpaiBroad>().setstata2(item);
            m_goSuijiJiangli[myIndex].collider.enabled = false;
        }
       
        // The counter rises even when no card was filled.
        RewardManager.Get().m_RewardNum++;
        // Cards that are still clickable show the cost read after the increment; cards that are
        // disabled have their tips cleared.
        for (int i = 0; i < m_goSuijiJiangli.Length; i++)
        {
            if (m_goSuijiJiangli[i].collider.enabled == true)
            {
                SetRewardTipLabel(RewardManager.Get().GetRewardCost(), i);
            }
            else
            {
                SetRewardTipLabel(-1, i);
            }
        }
    }
    
    public void SetExitRestartButtonState(bool isShow)
    {
        m_ExitObj.SetActiveRecursively(isShow);
        m_ContinueObj.SetActiveRecursively(isShow);  
    }

    public void GoTOEnd()
    {
        stopwatch tmestopwatch;
        // Reuses a stopwatch already on this object or adds one, so repeated calls do not stack
        // components.
        if (gameObject.GetComponent<stopwatch>() == null)
        {
            tmestopwatch = gameObject.AddComponent<stopwatch>();
        }
        else
        {
            tmestopwatch = gameObject.GetComponent<stopwatch>();
        }

        // Sets a countdown of 5, shown in m_timelabel, with this object as cdupReciver and this
        // class's exit method named as funname. start is set last, after everything else is
        // configured.
        tmestopwatch.cdupReciver = gameObject;
        tmestopwatch.cdTime = 5;
        tmestopwatch.funname = "exit";
        tmestopwatch.label = m_timelabel;
        m_timelabel.cachedTransform.localScale = GameUI.Get().m_DefaultFontScale;
        m_timelabel.font = GameUI.Get().m_MyFont;
        tmestopwatch.start =  true;
    }

    public void exit()
    {
        // Clears the countdown text, requests scene 8100 with instance 0, and hides the reward
        // screen. CloseBroad does the same steps.
        m_timelabel.text = "";
        SendChangeSceneMsg schangesencmsg = new SendChangeSceneMsg();
        schangesencmsg.m_SceneID =8100;
        schangesencmsg.m_InstanceID = 0;
        schangesencmsg.Send();
        RewardManager.Get().Show(false);
    }

    private void CloseBroad()
    {
        m_timelabel.text = "";
        SendChangeSceneMsg schangesencmsg = new SendChangeSceneMsg();
        schangesencmsg.m_SceneID = 8100;
        schangesencmsg.m_InstanceID = 0;
        schangesencmsg.Send();
        RewardManager.Get().Show(false);
    }

    private void RestartScene()
    {
        // A restart needs the player's m_iCurVim to be at least the global value fubenjinglizhi.
        // That value is parsed with Convert.ToInt32, which throws on non-numeric text.
        int zhuan = Convert.ToInt32(GameUI.Get().GetGlobalText("fubenjinglizhi"));
        int num = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurVim;
        if (num < zhuan)
        {
            ScreenFlowWordMgr.Get().Add(26064);
            return;
        }

        // The checks run in order. A nonzero m_CurCount shows popup type 0 with the counts.
        // Otherwise a nonzero cost shows type 1 if it is affordable, and otherwise type 2 is
        // shown. For example, m_CurCount 0 and m_CostMoney 20 with 15 yuanbao stops at the
        // shortage notice.
        if (m_CurCount != 0)
        {
            ShowTipScene(0, m_CurCount, m_SumCount, m_CostMoney);
            return;
        }
        if (m_CostMoney != 0)
        {
            int MyMoney = GameMain.m_sGameMain.m_Me.GetYuanBao();
            if (MyMoney - m_CostMoney < 0)
            {
                ScreenFlowWordMgr.Get().YuanBaoBuZu();
                return;
            }
            ShowTipScene(1, m_CurCount, m_SumCount, m_CostMoney);
            return;
        }

        ShowTipScene(2, m_CurCount, m_SumCount, m_CostMoney);
    }

    private void SendRestartScene(bool b)
    {
        m_timelabel.text = "";
        SendChangeSceneMsg schangesencmsg = new SendChangeSceneMsg();
        // Unlike exit, this requests the current scene again, with instance 0.
        schangesencmsg.m_SceneID =  GameMain.m_sGameMain.m_CurSceneID;
        schangesencmsg.m_InstanceID = 0;
        schangesencmsg.Send();
        RewardManager.Get().Show(false);
    }

    private void CloseScene(bool b)
    {
        // Type 2 was shown through Popbox1 and types 0 and 1 through Popbox2, so the matching
        // popup is hidden before leaving.
        if (m_SceneType == 2)
        {
            Popbox1Manager.Get().Show(false);
        }
        else
        {
            Popbox2Manager.Get().Show(false);
        }
        
        CloseBroad();
    }

    private void ShowTipScene(byte type, int curCount, int sumCount, int cost)
    {
        m_SceneType = type;
        // The first call fixes the title, button layout and callbacks: button 1 runs CloseScene
        // and button 2 runs SendRestartScene.
        if (dep == null)
        {
            dep = new Deploy();
            dep.m_bIsFoibidOtherOperate = true;
            dep.m_bIsShowNotNotice = false;
            dep.m_sTitle = GameUI.Get().GetDicText(10181);
            dep.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
            dep.m_sButText1 = GameUI.Get().GetDicText(25016);
            dep.m_sButText2= GameUI.Get().GetDicText(25017);
            dep.m_Function1 = new Func1(CloseScene);
            dep.m_Function2 = new Func2(SendRestartScene);
        }
        // Button 1's text is reset on every call because type 2 overwrites it with text 25017.
        dep.m_sButText1 = GameUI.Get().GetDicText(25016);
        if (type == 0)
        {
            dep.m_sCenterNotice=string.Format(GameUI.Get().GetDicText(26022), curCount, sumCount);
            Popbox2Manager.Get().Show(dep,true);
            return;         
        }
        
        if (type == 1)
        {
            dep.m_sCenterNotice=string.Format(GameUI.Get().GetDicText(26023), cost);
            Popbox2Manager.Get().Show(dep, true);
            return;
        }

        // Type 2 uses Popbox1 and gives both buttons text 25017. Any type above 2 only records
        // m_SceneType.
        if (type == 2)
        {
            dep.m_sCenterNotice=GameUI.Get().GetDicText(26024);
            dep.m_sButText1 = GameUI.Get().GetDicText(25017);
            Popbox1Manager.Get().Show(dep,true);
        }
    }
}
