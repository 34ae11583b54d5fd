using UnityEngine;
using Games.GlobeDefine;

// The loading board (ui/GameInitBroad). Load() is the step from "resources ready" (GameMain.Init done) to the
// START state with the login board; the same board covers the screen while a scene changes (CSCENE).
public class GameInitManager : UIBase
{
	private static GameInitManager m_Manager;

	public GameInitBroad gameInitBroad;
	public GameInitData gameInitData = new GameInitData();

	// Net.ForbidUI logs in again from inside the game
	public static bool b_reconnect = false;

	// Net.ForbidUI: the board was loaded before, go back to the login board without waiting for it
	private bool m_bNotLoad = false;

	public static GameInitManager Get()
	{
		if (m_Manager == null)
		{
			m_Manager = new GameInitManager();
		}
		return m_Manager;
	}

	public override void Init()
	{
		m_Name = "GameInitManager";
		m_SrcName = "GameInitBroad";
	}

	public void Load()
	{
		m_bNotLoad = false;
		Show(true);
		new LoadCommond(TickLoad);
	}

	public void setNotLoad(bool notLoad)
	{
		m_bNotLoad = notLoad;
	}

	bool TickLoad()
	{
		// GameInitBroad.Start hands the board over
		if (gameInitBroad == null && !m_bNotLoad)
		{
			return false;
		}
		if (gameInitBroad != null)
		{
			gameInitBroad.FinishSetting();
		}
		GameMain.m_sGameMain.ChangeState(GAME_STATE.GAME_STATE_START);
		Show(false);
		if (GameMain.ms_isShowLogin)
		{
			LoginManager.Get().Show(true);
		}
		return true;
	}

	public override void Show(bool isShow)
	{
		m_isOpen = isShow;
		if (isShow && !m_is_SendLoad)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		if (gameInitBroad != null)
		{
			gameInitBroad.gameObject.SetActiveRecursively(isShow);
		}
	}
}
