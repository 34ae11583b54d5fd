/*
 * Drives the guard-war panel, which has a tip view with a per-scene countdown and a ranking view
 * with paged player rows. The three scenes share the fixed-length arrays m_IsBeginRemainTime and
 * m_DefendWarNowRemainTimeList, indexed by the integer value of m_SceneType. SetSceneTypeByMap or
 * GodRegionManager sets that type before Show. Update ticks every countdown each frame and
 * refreshes the tip label. SetDataShow reuses or creates ranking cells, pages them through
 * SetCurPageNum, and records whether the player is listed, so SetMyselfData can hide the separate
 * own row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuardWarManager : UIBase
{
	private static GuardWarManager m_Manager;
	public GuardWarBroad m_Broad;

	public byte m_DefendWarListLength=3;//驻守战表长度
	public float[] m_DefendWarNowRemainTimeList;//驻守战剩余时间
	public GuardWarInstanceState[] m_IsBeginRemainTime;

	//防御战调到大殿后,当前调用的界面
	public GuardWarSceneType m_SceneType;
	//是否是战报界面，还是调度界面
	public GuardWarBroadType m_BroadType;
	//调度界面

	public GameObject m_TipPanel;
	public GameObject m_HonourPanel;
	public GameObject m_HonourScrollObj;
	public UILabel m_RemainLabel;
	public UILabel m_Start1Label;
	public UILabel m_Start2Label;
	public UILabel m_TipLabel;
	public UILabel m_MyselfScoreLabel;

	//战报界面
	
	public GameObject m_HonourCellPrfab;//英雄tip
	public List<GuardWarHonourData> m_CellDatas;//英雄的信息
	public GuardWarHonourData m_MyselfCellData;//自身数据
	public UILabel m_PageTipLabel;
	//cell项默认每页类最大显示数量
	public const byte m_CurPageMaxCellNum=5;
	public  byte m_CurPageNum=0;

	//通过玩家是否在排行榜中  决定每张排行榜是否是自己伙伴
	private bool m_IsInHonour=false;

	public static GuardWarManager Get()
	{
		if(m_Manager == null)
		{
			m_Manager = new GuardWarManager();
			m_Manager.Init();
		}
		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name="GuardWarManager";
		m_SrcName = "GuardWarBroad";
		//初始化表长度
		m_IsBeginRemainTime=new GuardWarInstanceState[m_DefendWarListLength];
		m_DefendWarNowRemainTimeList=new float[m_DefendWarListLength];

		m_CellDatas = new List<GuardWarHonourData>();
	}
	
	public override void Show(bool isShow)
	{
		m_isOpen = isShow;
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		if (m_Broad != null)
		{
			m_Broad.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
				// Opening always starts on the tip view, and UpdataTipPanelTime refreshes its
				// timer label only while this type is active.
				m_BroadType=GuardWarBroadType.GUARD_TIP;
				ShowScene();
			}
		}
	}
	public void ShowScene()
	{
		m_TipPanel.transform.localScale = Vector3.one;
		m_HonourPanel.transform.localScale = Vector3.zero;

		string remainTimeString=string.Empty;
		switch(m_SceneType)
		{
		case GuardWarSceneType.CHANGAN:
			remainTimeString="changanshouweitime";
			break;
		case GuardWarSceneType.BAOXIANGGUO:
			remainTimeString="baoxiangshouweitime";
			break;
		case GuardWarSceneType.NVERGUO:
			remainTimeString="nverguoshouweitime";
			break;
		default:
			remainTimeString="changanshouweitime";
			break;
		}

		m_Start1Label.text = string.Format(GameUI.Get().GetDicText(12627),GameUI.Get().GetGlobalText(remainTimeString));
		// The text ids are offset by the scene type value; for example, scene type 2 reads ids
		// 12591 and 12594.
		m_Start2Label.text = GameUI.Get().GetDicText(12589+(int)m_SceneType);
		m_TipLabel.text=GameUI.Get().GetDicText(12592+(int)m_SceneType);
		//只做显示后端会传一个字段表驻守战当前的积分
		m_MyselfScoreLabel.text = GameUI.Get().GetDicText(12631) +GuardWarSceneTipManager.Get().m_SceneHurtNum ;
	}


	public void SetCurPageNum()
	{
		if(m_Broad == null) return;
		for(int i=0;i<m_CellDatas.Count;i++)
		{
			// Row i is visible only on page i/5 (integer division); with m_CurPageNum at 1, rows 5
			// to 9 show.
			if(i<((m_CurPageNum+1)*m_CurPageMaxCellNum) && i>=(m_CurPageNum*m_CurPageMaxCellNum))
			{
				m_CellDatas[i].m_CellObj.SetActiveRecursively(true);
			}
			else
			{
				m_CellDatas[i].m_CellObj.SetActiveRecursively(false);
			}
		}
		
		// The page count is rounded up and kept at least 1. For example, 12 rows give 12/5 = 2,
		// plus 1 for the remainder, so 3 pages; 0 rows give 1, so the label reads 1/1.
		uint pageAmount=(uint)(m_CellDatas.Count/m_CurPageMaxCellNum);
		if(m_CellDatas.Count%5!=0)
		{
			pageAmount++;
		}
		pageAmount= uint.Parse(Mathf.Max((float)pageAmount,1).ToString());
		m_PageTipLabel.text=(m_CurPageNum+1)+"/"+pageAmount.ToString();
	}

	//翻页
	public void ChangePage(int param)
	{
		//当前为第1页,并点击的是上一页 则不需要接下来的操作
		if(m_CurPageNum<=0 && param==-1)
		{
			return;
		}
		//当前已经达到最大页数到显示范围,再点击是下一页 则不需要接下来的操作
		if((m_CurPageNum+1)*m_CurPageMaxCellNum>=m_CellDatas.Count && param==1)
		{
			// With 10 rows on page 1, (1+1)*5 = 10 is not below 10, so pressing next page does
			// nothing.
			return;
		}
		//进行相应的操作
		m_CurPageNum+=(byte)param;
		// The byte addition above wraps around for -1. From page 2, (byte)-1 is 255, and 2+255 =
		// 257 is stored as 1, so the page steps back by one before the rows are re-shown.
		SetCurPageNum();
	}

	#region 驻地战Tip信息
	public void UpdataTipPanelTime()
	{
		if(m_Broad != null && m_Broad.gameObject.active==true && m_BroadType==GuardWarBroadType.GUARD_TIP)
		{
			// The label is only refreshed while the tip view is open. The countdown passes whole
			// seconds times 1000 to TimeFormat, so 42.7 seconds remaining becomes 42000.
			if(m_IsBeginRemainTime[(int)m_SceneType]==GuardWarInstanceState.GUARDWARINSTANCESTATE_FINISHED)
			{
				m_RemainLabel.text=GameUI.Get().GetDicText(10598);
			}
			else if(m_IsBeginRemainTime[(int)m_SceneType]==GuardWarInstanceState.GUARDWARINSTANCESTATE_PREING)
			{
				m_RemainLabel.text=string.Format(GameUI.Get().GetDicText(12584),BufferBroad.Get().TimeFormat((int)(m_DefendWarNowRemainTimeList[(int)m_SceneType])*1000));
			}
			else
			{
				m_RemainLabel.text=GameUI.Get().GetDicText(10599);
			}
		}

		// The switch to finished is checked before this frame's decrement and needs exactly 0. The
		// clamp below writes that 0 one frame after a timer drops to or below zero. Only the
		// selected scene's state changes here.
		if(m_DefendWarNowRemainTimeList[(int)m_SceneType]==0 && m_IsBeginRemainTime[(int)m_SceneType]==GuardWarInstanceState.GUARDWARINSTANCESTATE_PREING)
		{
			m_IsBeginRemainTime[(int)m_SceneType]=GuardWarInstanceState.GUARDWARINSTANCESTATE_FINISHED;
		}

		// All three timers count down here, whichever scene is selected and whether or not the
		// panel is shown.
		for(byte i=0;i<m_DefendWarListLength;i++)
		{
			if(m_DefendWarNowRemainTimeList[i]>0)
			{
				m_DefendWarNowRemainTimeList[i]-=Time.deltaTime;
			}
			else
			{
				m_DefendWarNowRemainTimeList[i]=0;
			}
		}
	}
	public override void Update()
	{
		UpdataTipPanelTime();
	}
	#endregion

	//排行榜--只做显示不做管理
	public void SetDataShow(List<GuardWarHonourData> newHonourDatas)
	{
		// The flag and the page are cleared first, so a shorter list never keeps a stale own-row
		// state or an out-of-range page.
		m_IsInHonour=false;
		//每次刷新默认当前页数为0
		m_CurPageNum=0;
		if(newHonourDatas.Count==0)//清空之前的列表
		{
			foreach(GuardWarHonourData ben in m_CellDatas)
			{
				ben.Destroy();
			}
			m_CellDatas.Clear();
			if(m_PageTipLabel != null)
			{
				m_PageTipLabel.text=string.Empty;
			}
			return;
		}
		if(m_CellDatas.Count>newHonourDatas.Count)
		{
			// i is not advanced: each pass removes and destroys the entry at index i until the
			// list shrinks to the new count.
			for(int i=newHonourDatas.Count;i< m_CellDatas.Count; )
			{
				GuardWarHonourData ben=m_CellDatas[i];
				m_CellDatas.Remove(ben);
				ben.Destroy();
				ben=null;
			}
		}
		for(int i=0;i<newHonourDatas.Count;i++)
		{
			// Existing cells are refilled with the new data; extra entries are stored as they are,
			// so the incoming objects become cells owned by this list.
			if(i<m_CellDatas.Count)
			{
				m_CellDatas[i].SetData(newHonourDatas[i]);
			}
			else
			{
				m_CellDatas.Add(newHonourDatas[i]);
			}
			
			m_CellDatas[i].SetObj();

			// m_IsInHonour ends true if any row's player GUID matches the local player's.
			if(m_IsInHonour==false && m_CellDatas[i].m_PlayerGuid==GameMain.m_sGameMain.m_Me.GetGUID())
			{
				m_IsInHonour=true;
			}
		}
		//每条数据赋值完成以后，进行显隐
		SetCurPageNum();
	}

	//赋值给自身--如果自身已在排行榜中 则不进行显示
	public void SetMyselfData(GuardWarHonourData myData)
	{
		// A null record leaves the existing own row untouched.
		if(myData==null)return;
		if(m_MyselfCellData==null)
		{
			// The own-row holder is created once and refilled on later calls.
			m_MyselfCellData =new GuardWarHonourData();
		}
		m_MyselfCellData.SetData(myData);
		m_MyselfCellData.SetMyselfObj();

		if(m_MyselfCellData.m_CellObj!=null)
		{
			// This reads m_IsInHonour as last set by SetDataShow, so the ranking list has to be
			// applied first for the own row to be hidden correctly.
			if(m_IsInHonour)
			{
				m_MyselfCellData.m_CellObj.SetActiveRecursively(false);
			}
			else
			{
				m_MyselfCellData.m_CellObj.SetActiveRecursively(true);
			}
		}
	}

	public void ResetRewardButtonState()
	{
		// The reward button is shown only when the ranking panel and its RewardButton child both
		// exist.
		if(Get().m_HonourPanel!=null                                                                  && 
		   Get().m_HonourPanel.transform.FindChild("RewardButton")!=null)
		{
			MailBoxBoardManager.setButtonActive(Get().m_HonourPanel.transform.FindChild("RewardButton"),true);
		}
	}
	
	//通过地图id,设置处于驻守战哪个场景
	public void SetSceneTypeByMap(int mapID)
	{
		// Only maps 2001 to 2003 change the scene, mapping to type values 0 to 2; for example,
		// 2002 sets type 1. Any other map keeps the previous type.
		if(mapID >= 2001 && mapID < 2004)
		{
			m_SceneType=(GuardWarSceneType)(mapID-2001);
		}
	}

	//判断当前是否可以进入活动
	public bool IsCanEnter()
	{
		string desc=string.Empty;
		switch(m_SceneType)
		{
		case GuardWarSceneType.CHANGAN:
			desc="levelchangan";
			break;
		case GuardWarSceneType.BAOXIANGGUO:
			desc="levelbaoxiang";
			break;
		case GuardWarSceneType.NVERGUO:
			desc="levelnver";
			break;
		}
		int minlv=System.Convert.ToInt32(GameUI.Get().GetGlobalText(desc));
		// Entry is allowed when the player's level is at least the scene's minimum; for example, a
		// minimum of 40 admits level 40.
		if(minlv>GameMain.m_sGameMain.m_Me.GetLevel())
		{
			return false;
		}
		return true;
	}
}
