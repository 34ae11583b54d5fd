/*
 * Runs the in-battle overlay for a guard-war scene. It holds the remaining time, monster count,
 * friendly damage and crystal HP fraction, and pushes them to labels when the overlay is in the
 * scene view. SetSceneRemainTime stores a total, and Update turns it into a live countdown
 * measured in real time since startup, anchored on the first frame after each set. InitData
 * replays the stored values into the widgets whenever the overlay opens. SetSceneHurtNum also
 * refreshes the score label on GuardWarManager's panel.
 */
using UnityEngine;

public class GuardWarSceneTipManager : UIBase
{
	static GuardWarSceneTipManager m_Manager;

	public GuardWarSceneTipBroad m_Broad;
	public GameObject m_SceneTipPanel;

	public int m_WarSceneRemainTime=0;
	public float m_WarSceneStartTime=-1;
	public float m_WarSceneNowRemainTime=0;//战斗剩余时间
	public UILabel m_SceneRemainTimeLabel;
	public UILabel m_SceneHurtLabel;
	public UILabel m_SceneMonsterLabel;
	public UISprite m_CitySprite;
	public UIFilledSprite m_ProgressBar;
	public UISprite m_RemainTimeSprite;
	public int m_SceneMonsterNum=0;//怪物剩余的数量
	public long m_SceneHurtNum=0;//友方累计的伤害
	public float m_CurProgressBarValue=0;
	public static GuardWarSceneTipManager Get()
	{
		if(m_Manager == null)
		{
			m_Manager = new GuardWarSceneTipManager();
			m_Manager.Init();
		}
		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "GuardWarSceneTipManager";
		m_SrcName = "GuardWarSceneTipBroad";
	}
	
	public override void Show(bool isShow)
	{
		m_isOpen = isShow;
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		
		if(m_Broad != null)
		{
			m_Broad.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
				// Values received while the board was missing or hidden are shown now, since the
				// setters skip label updates in that case.
				InitData();
			}
		}
	}

	public override void Update()
	{
		UpdateSceneRemainTime();
	}

	//加载时直接调用一次
	public void InitData()
	{
		//赋值一张图片
		m_CitySprite.spriteName="shou"+(int)GuardWarManager.Get().m_SceneType;
		m_CitySprite.MakePixelPerfect();
		SetHpProgressBar(m_CurProgressBarValue);
		SetSceneHurtNum(m_SceneHurtNum);
		SetSceneMonsterRemainNum(m_SceneMonsterNum);
		// This restarts the timer from the truncated remainder: 289.5 seconds left restarts as
		// 289, counted from this frame.
		SetSceneRemainTime((int)m_WarSceneNowRemainTime);
	}

	//设置Hp水晶比例
	public void SetHpProgressBar(float progressValue)
	{
		// The fraction is capped at 1: a value above it, such as 1.3, is stored as 1, while lower
		// values are kept as given.
		m_CurProgressBarValue=progressValue>1?1:progressValue;
		if(m_ProgressBar != null)
		{
			m_ProgressBar.fillAmount=m_CurProgressBarValue;
		}
	}

	//场景计时器管理
	public void UpdateSceneRemainTime()
	{
		if(m_Broad != null && m_Broad.gameObject.active== true && GuardWarManager.Get().m_BroadType==GuardWarBroadType.GUARD_SCENE)
		{
			// The cast applies before the multiply, so 42.7 seconds is passed as 42000.
			m_SceneRemainTimeLabel.text=BufferBroad.Get().TimeFormat((int)m_WarSceneNowRemainTime*1000).ToString();
			if((int)m_WarSceneNowRemainTime<=0 && m_SceneRemainTimeLabel.gameObject.active==true)
			{
				// Once time runs out, the label and its sprite are hidden; calling
				// SetSceneRemainTime with a nonzero time re-enables the sprite.
				m_SceneRemainTimeLabel.gameObject.active=false;
				m_RemainTimeSprite.enabled=false;
			}
		}
		
		if(m_WarSceneNowRemainTime>0)
		{
			//先判断是否有存储开始时间
			if(m_WarSceneStartTime==-1)
			{
				// -1 marks a missing anchor. The first update after a set records the real time,
				// and from then on remaining is total minus elapsed; for example, 300 total after
				// 10.5 seconds gives 289.5.
				m_WarSceneStartTime=Time.realtimeSinceStartup;
			}
			m_WarSceneNowRemainTime=m_WarSceneRemainTime-(Time.realtimeSinceStartup-m_WarSceneStartTime);
		}
		else//时间小于等于0的情况
		{
			// Clearing the anchor lets the next SetSceneRemainTime start a fresh count.
			m_WarSceneStartTime=-1;
		}
	}

	//设置场景剩余时间
	public void SetSceneRemainTime(int time)
	{
		m_WarSceneRemainTime=time;
		m_WarSceneNowRemainTime=time;
		// Dropping the anchor makes the next Update measure from now.
		m_WarSceneStartTime=-1;
		if(m_RemainTimeSprite !=null && time!=0)
		{
			m_RemainTimeSprite.enabled=true;
		}
	}
	//设置怪物剩余数量
	public void SetSceneMonsterRemainNum(int num)
	{
		m_SceneMonsterNum=num;
		if(m_Broad != null && m_Broad.gameObject.active== true && GuardWarManager.Get().m_BroadType==GuardWarBroadType.GUARD_SCENE)
		{
			m_SceneMonsterLabel.text=m_SceneMonsterNum.ToString();
		}
	}
	//设置场景伤害数  伤害数与积分数--当前默认一样
	public void SetSceneHurtNum(long num)
	{
		m_SceneHurtNum=num;
		if(m_Broad != null && m_Broad.gameObject.active== true && GuardWarManager.Get().m_BroadType==GuardWarBroadType.GUARD_SCENE)
		{
			m_SceneHurtLabel.text=m_SceneHurtNum.ToString();
		}
		// Keeps the guard-war tip view's score in step with the damage total, using the same text
		// as ShowScene.
		if(GuardWarManager.Get().m_Broad!=null)
		{
			//设置积分--只做显示
			GuardWarManager.Get().m_MyselfScoreLabel.text = GameUI.Get().GetDicText(12631) + m_SceneHurtNum;
		}
	}

	//显示场景提示---解决在城防战中有提示对话框的情况
	public void ShowTipScene(string tip)
	{
		Deploy d = new Deploy();	
		d.m_needXBtn = false;
		d.m_bIsFoibidOtherOperate = true;
		d.m_bIsShowNotNotice = false;
		d.m_sCenterNotice = tip;
		d.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
		d.m_sTitle = GameUI.Get().GetDicText(10181);
		d.m_sButText1 = GameUI.Get().GetDicText(10078);
		// The popup blocks other input, and its only button returns to scene 8100, but only while
		// the player is still on the guard-war map.
		d.m_Function1 =CloseChangeScene;
		Popbox1Manager.Get().Show(d, true);
	}
	//切换场景回大殿
	private void CloseChangeScene(bool b)
	{
		if(GameMain.m_sGameMain.m_CurMapType==BP_MAP_TYPE.MAP_TYPE_GUARDWAR)
		{
			GameMain.m_sGameMain.RequestChangeScene(8100,false);
		}
	}
}
