/*
 * Runs the in-game state. On entry it draws the game UI and shows a welcome tip once. It then
 * schedules the announcement board and the attack-power calculation as polled delay callbacks, and
 * chooses between a dispatch animation and the queued next-scene command. Finally it tells the
 * server the scene has loaded. Each frame it keeps the game state set and ticks the object
 * manager. On leaving it hands off to the game's scene exit.
 */
using UnityEngine;
using Games.GlobeDefine;
//------------------------------------------------------------------------
public class GameState_Game : GameState
{
	public GameState_Game( GameMain gm)
	{
		m_Game = gm;
		m_StateType = (int)GAME_STATE.GAME_STATE_GAME;
	}
	
    ETimer timer = new ETimer();

    //初次进入游戏界面时显示一次，只显示一次
    bool welcomeShowed = false;
    /// <summary>
    /// Polled through a LoadCommond: returns false until 0.1 s have passed on timer. It then shows
    /// the board only if announcement content exists, stops the timer and returns true so the
    /// callback is done.
    /// </summary>
    bool delayShowAnnouce()
    {
        if (timer.TimePass(0.1f))
        {
            if (AnouncementBoardManager.content != null)
            {
              AnouncementBoardManager.Get().Show(true);            
            }
            timer.Stop();
            return true;
        }
        return false;
    }
    ETimer timer1 = new ETimer();
    /// <summary>
    /// Same polled pattern with a 3 s delay on timer1. It flags the attack-power data to begin
    /// calculating before asking for the change.
    /// </summary>
    bool delayCalAttackPower()
    {
        if (timer1.TimePass(3.0f))
        {
            AttackPowerChangeManager.Get().m_Data.beginCalculate = true;
            AttackPowerChangeManager.Get().AttackPowerChange();
            timer1.Stop();
            return true;
        }
        return false;
    }

	// 进入状态
	public override void EnterState()
	{
		// 设置状态
		m_Game.m_State = GAME_STATE.GAME_STATE_GAME;
		GameUI.Get().DrawUI();
        GameUI.Get().OnEnterGameScene();
        //显示welcome
        if (!welcomeShowed)
        {
            TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10081), 2f);
            welcomeShowed = true;
            RecvHellHuoDongTimeMsg ms = new RecvHellHuoDongTimeMsg();
            ms.Send();
        }
        GameUI.Get().ShowIndicator(false);
        // Both timers are reset and restarted on every entry, so each delay counts from this entry
        // and not from an earlier visit.
        timer.Reset();
        timer.Start();
        timer1.Reset();
        timer1.Start();
        new LoadCommond(delayShowAnnouce);
        new LoadCommond(delayCalAttackPower);

        //恶魔广场战场无限复活,进游戏后初始化
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND ||
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
        {
            ChallengeSingleManager.Get().ResetCnt();
        }
        // 第一次进入，播放出阵动画
        if ((GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT
            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND
            ||GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE
	        || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND
            || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL
            ||GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
            && GameMain.m_sGameMain.m_Me.m_Data.m_IsFirstDispatch == 1 && GameMain.m_sGameMain.m_Me.m_Data.IsArrange())
        {
            // The dispatch animation plays only on one of the listed map types, with
            // m_IsFirstDispatch equal to 1 and IsArrange true. In every other case the queued
            // next-scene command runs instead.
            new ObjActionCommond_ZhaoBing(GameMain.m_sGameMain.m_Me);
            MainBroad.BattleBegin();
        }
        else
        {
            NextSceneCommondManager.Get().Excute();
        }
        EDrawObjManager.Get().InitPosition();


        //通知服务器 场景已经加载完毕
        SendLoadOkSceneMsg sendLoadMsg = new SendLoadOkSceneMsg();
            sendLoadMsg.m_i64RoleID = m_Game.m_Me.GetGUID();
        sendLoadMsg.Send();
        // the maps open to the player, for the world map (nothing else asks for them)
        m_Game.QueryValidMap((int)m_Game.m_CurAreaType);
        ItemManegerEx.Get().clear();
	}
	// 状态操作
	public override void Excute()
	{
		m_Game.m_State = GAME_STATE.GAME_STATE_GAME;
        ObjManager.Get().Tick();
	}
	// 离开状态
	public override void LeaveState()
	{
		m_Game.LeaveScene();
	}
}
