/*
 * Drives the dual-cultivation board. It holds the current cultivation data, checks that data
 * before the player refreshes the target, summons, starts or leaves, and sends the matching
 * request messages. Results come back through RemainTimes, RefreshInfo, UpdateCultiState and
 * GetPrizeSuccess, which write into m_CultiData and redraw the board only while it exists and is
 * open. Show loads the board asset once. On hide it resets the timers and progress visuals and
 * claims the prize if a session is still in state 1. Get builds the singleton lazily but does not
 * call Init, so m_CultiData is null until Init has run.
 */
using UnityEngine;

public class CultivateManager : UIBase
{
	static private CultivateManager m_Manager;
	public CultivateData m_CultiData;
	public CultivateBroad m_Cultibd;
	/// <summary>
	/// Set by LeaveCultivate when it raises the leave prompt, so that GetPrize also closes the
	/// board after claiming; GetPrize clears it again.
	/// </summary>
	private bool closeUI = false;
	/// <summary>
	/// When false, paid refreshes skip the cost prompt; ConfirmRefresh sets it to the inverse of
	/// its argument.
	/// </summary>
	public bool neednotice = true;
	
	public CultivateManager(){}
	
	static public CultivateManager Get()
	{
        if (m_Manager == null)
        {
            m_Manager = new CultivateManager();
        }

        return m_Manager;
	}

	public override void Init()
	{
		m_Name = "CultivateManager";
		m_SrcName = "CultivateBroad";
		m_CultiData = new CultivateData();
        new PriorityUI(this, PriorityType.PRIOR_DONGTIAN, WeightType.WEIGHT_ONE, true);
	}

	public override void Show(bool isShow)
	{
        PrioritySet(isShow);
		// The board asset is requested only on the first Show; until m_Cultibd is assigned, a call
		// only updates priority.
		if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        } 
		if(m_Cultibd != null)
		{
			m_Cultibd.transform.localPosition=Vector3.zero;	
			
			if(isShow)
			{
				// Activation and hiding the open-box object happen only when the board was
				// inactive, so showing an already visible board keeps its box state.
				if(m_Cultibd.gameObject.active == false)
				{
					m_Cultibd.gameObject.SetActiveRecursively(isShow);
					m_Cultibd.m_OpenBoxObj.active = false;
				}
				// Blocks other input while the board is up; the hide branch releases it.
				ForbidOperate.Get().ForbidOtherOperate(m_Cultibd.gameObject, true);
				m_Cultibd.InitClose();
			}
			else 
			{
				// Stopping both timers and zeroing the slider and fills before deactivating means
				// the next open starts from empty progress.
				m_Cultibd.m_eTimer.Stop();
				m_Cultibd.m_eTimer2.Stop();
				m_Cultibd.m_Slider.sliderValue = 0f;
				m_Cultibd.m_foreFilledSprite1.fillAmount = 0f;
				m_Cultibd.m_foreFilledSprite2.fillAmount = 0f;
				m_Cultibd.gameObject.SetActiveRecursively(isShow);
				ForbidOperate.Get().ForbidOtherOperate(m_Cultibd.gameObject, false);
				
				// Closing while the session is still in state 1 claims the prize automatically.
				if(m_CultiData.m_cultiState == 1)
				{
					GetPrize();
				}
			}

		}
	}
    public void OpenCultiBroad()
    {
        // Below level 40 only a floating message is shown and the board is not opened.
        if(GameMain.m_sGameMain.m_Me.GetLevel() < 40)
            ScreenFlowWordMgr.Get().Add("等级不满40级不能双修",0);
        else
            Show(true);
    }
	public void RefreshTarget()
	{
		// A refresh needs remaining times, a cultivate ID other than 6, state 0 and a hidden open
		// box; CallNvWa uses the same guard.
		if(m_CultiData.m_remainTimes > 0 
			&& m_CultiData.m_cultivateID != 6
			&& m_CultiData.m_cultiState == 0 
			&& !m_Cultibd.m_OpenBoxObj.active)
		{
            // Free refreshes skip the prompt; calling ConfirmRefresh(false) here also sets
            // neednotice back to true.
            if (m_CultiData.m_refreshtimes < m_CultiData.m_freeRefreshTimes)
            {
                ConfirmRefresh(false);
            }
            else if (neednotice)
			{
				
				Deploy mDeploy = new Deploy();
				mDeploy.m_bIsFoibidOtherOperate = true;
				mDeploy.m_bIsShowNotNotice = true;
				mDeploy.m_sCenterNotice = "是否花费[FFFF00]" + GetRefreshCost() + "元宝[-]进行刷新";
				mDeploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
				mDeploy.m_sButText1 = GameUI.Get().GetDicText(25016);
				mDeploy.m_sButText2 = "刷新";
				// The popup's second button calls ConfirmRefresh with the popup's bool, and a true
				// value turns off this prompt for later paid refreshes.
				mDeploy.m_Function2 = ConfirmRefresh;
				Popbox2Manager.Get().Show(mDeploy, true);
				
			}
			else
			{
				// The prompt is already suppressed, so this pays and refreshes directly and keeps
				// neednotice false.
				ConfirmRefresh(true);
			}
		}
	}
	private void ConfirmRefresh(bool b)
	{
		// The cost is checked against the local yuan bao balance before sending. When it is too
		// high only the shortage message shows, yet neednotice is still updated below.
		if (GetRefreshCost() > GameMain.m_sGameMain.m_Me.GetYuanBao())
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();

        }
        else
        {
            SendCultiRefreshMsg msg = new SendCultiRefreshMsg();
            msg.Send();
        }
		neednotice = !b;
	}
    int GetRefreshCost()
    {
        int cost = 0;
        // A paid refresh costs m_ybcost times its position among paid refreshes, capped at 20.
        // Example: m_ybcost 5, m_freeRefreshTimes 3 and m_refreshtimes 4 give 5*(4-3+1)=10;
        // m_refreshtimes 7 gives 25, capped to 20. Below the free count the cost is 0.
        if(m_CultiData.m_refreshtimes >= m_CultiData.m_freeRefreshTimes)
        {
            cost = m_CultiData.m_ybcost*(m_CultiData.m_refreshtimes - m_CultiData.m_freeRefreshTimes + 1);
            cost = cost > 20?20:cost;
        }
        return cost;
    }
	public void CallNvWa()
	{
		if(m_CultiData.m_remainTimes > 0 
			&& m_CultiData.m_cultivateID != 6
			&& m_CultiData.m_cultiState == 0 
			&& !m_Cultibd.m_OpenBoxObj.active)
		{
			Deploy mDeploy = new Deploy();
			mDeploy.m_bIsFoibidOtherOperate = true;
			mDeploy.m_bIsShowNotNotice = false;
			mDeploy.m_sCenterNotice = "是否花费[FFFF00]" + m_CultiData.m_callNvWaCost + "元宝[-]召唤女娲";
			mDeploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			mDeploy.m_sTitle = GameUI.Get().GetDicText(10181);
			mDeploy.m_sButText1 = GameUI.Get().GetDicText(25016);
			mDeploy.m_sButText2 = GameUI.Get().GetDicText(19026);
			mDeploy.m_Function2 = ConfirmCallNvWa;
			Popbox2Manager.Get().Show(mDeploy, true);
		}
	}
	private void ConfirmCallNvWa(bool b)
	{
		// This is the same balance check as in ConfirmRefresh, but it uses the fixed summon cost.
		if (m_CultiData.m_callNvWaCost > GameMain.m_sGameMain.m_Me.GetYuanBao())
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();

        }
        else
        {
            SendCultiNvWaMsg msg = new SendCultiNvWaMsg();
            msg.Send();
        }
	}
	public void BeginCultivate()
	{
		// Only m_remainTimes is checked locally; no state is changed before the request is sent.
		if(m_CultiData.m_remainTimes > 0)
		{
			CultiBeginMsg msg = new CultiBeginMsg();
			msg.Send();
		}
	}
	
	public void LeaveCultivate()
	{
		// In state 1 the player must confirm. Confirming calls GetPrize, and closeUI makes that
		// call also hide the board.
		if(m_CultiData.m_cultiState == 1)
		{
			Deploy mDeploy = new Deploy();
			mDeploy.m_bIsFoibidOtherOperate = true;
				
			mDeploy.m_bIsShowNotNotice = false;
			mDeploy.m_sLeftNotice = "您尚未完成双修，中途离开只能得到80%的奖励，是否离开";
			mDeploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			mDeploy.m_sButText1 = GameUI.Get().GetDicText(25016);
			mDeploy.m_sButText2 = GameUI.Get().GetDicText(19027);
			mDeploy.m_Function2 = GetPrize;
			Popbox2Manager.Get().Show(mDeploy, true);
			closeUI = true;
		}
		else 
		{
			Show(false);
		}	
	}
	public void GetPrize(bool b = true)
	{
		// Sends the claim request, then hides the board only when the leave prompt set closeUI.
		// Clearing the flag first stops the nested Show(false) from closing again.
		SendCultiGetPrizeMsg msg = new SendCultiGetPrizeMsg();
		msg.Send();
		if(closeUI)
		{
			closeUI = false;
			Show(false);	
		}
	}
	
	public void GetPrizeSuccess()
	{
		if(m_Cultibd != null && m_isOpen)
		{
			m_Cultibd.ShowOpenBox();	
		}
	}
	public void RemainTimes(int remaintimes = 0)
	{
		m_CultiData.m_remainTimes = remaintimes;
		if(m_Cultibd != null && m_isOpen)
		{
			m_Cultibd.m_RemainLabel.text = m_CultiData.m_remainTimes.ToString();
			// The board is reset only when no box is showing and the state is neither 1 nor 2, so
			// an active or finished session is not redrawn.
			if(!m_Cultibd.m_OpenBoxObj.active && m_CultiData.m_cultiState != 1 && m_CultiData.m_cultiState != 2)
			{
				m_Cultibd.InitClose();
			}
		}
	}
	public void FinishCulti()
	{
		SendCultiFinishMsg msg = new SendCultiFinishMsg();
		msg.Send();
		// State 2 is set locally right after sending, without waiting for a reply.
		UpdateCultiState(2);
	}
	public void UpdateCultiState(int state)
	{
        // Repeated updates with the same state return early and skip the redraw.
        if (m_CultiData.m_cultiState == state)
            return;

		m_CultiData.m_cultiState = state;
		if(m_Cultibd != null && m_isOpen)
		{
			m_Cultibd.InitClose();
		}
	}
	public void RefreshInfo(int times,int cultiID = 1)
	{
		m_CultiData.m_refreshtimes = times;
		m_CultiData.m_cultivateID = cultiID;
		if(m_Cultibd != null && m_isOpen)
		{
			// This is the same guard as in RemainTimes; the head display is refreshed before the
			// reset.
			if(!m_Cultibd.m_OpenBoxObj.active && m_CultiData.m_cultiState != 1 && m_CultiData.m_cultiState != 2)
			{
				m_Cultibd.ActiveHead();
				m_Cultibd.InitClose();
			}
		}
	}
	public string GetPrizeTips()
	{
		string str = string.Empty;
		if(m_Cultibd != null)
		{
			// The row keyed by the current cultivate ID supplies the tooltip and three per-level
			// amounts. Each placeholder becomes its amount times the player level, e.g. vigor 10
			// at level 50 gives 500. Without a board the result is an empty string.
			str = m_Cultibd.m_cultivateTable.GetIniData(m_CultiData.m_cultivateID.ToString(),"tooltip");
			int zhenqicount = System.Convert.ToInt32(m_Cultibd.m_cultivateTable.GetIniData(m_CultiData.m_cultivateID.ToString(),"vigor"));
			int expcount = System.Convert.ToInt32(m_Cultibd.m_cultivateTable.GetIniData(m_CultiData.m_cultivateID.ToString(),"exp"));
			int bingHun = System.Convert.ToInt32(m_Cultibd.m_cultivateTable.GetIniData(m_CultiData.m_cultivateID.ToString(),"binghun"));
			str = str.Replace("ZHENQI",(zhenqicount*GameMain.m_sGameMain.m_Me.GetLevel()).ToString());
			str = str.Replace("JINGYAN",(expcount*GameMain.m_sGameMain.m_Me.GetLevel()).ToString());
			str = str.Replace("BINGHUN",(bingHun*GameMain.m_sGameMain.m_Me.GetLevel()).ToString());
		}
		return str;
	}
}
