/*
 * The game states registered by GameMain.PreInit. Each constructor stores the GameMain and its
 * GAME_STATE id, and EnterState and Excute keep GameMain.m_State equal to that id. The
 * scene-change state places the player and starts the new scene on entry. On each run it then
 * waits for the scene to load and a socket to exist before switching to the in-game state.
 */
using UnityEngine;
using Games.GlobeDefine;

/// <summary>
/// Base class holding the GameMain that every state reads and updates.
/// </summary>
public class GameState : StateBase
{
    public GameMain m_Game;
}
/// <summary>
/// 游戏普通运行状态
/// </summary>
public class GameState_Run : GameState
{
    public GameState_Run(GameMain gm)
    {
        m_Game = gm;
        m_StateType = (int)GAME_STATE.GAME_STATE_APPRUN;
    }

    public override void EnterState()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_APPRUN;
        GameUI.Get().DrawUI();
    }

    public override void Excute()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_APPRUN;
        // Requests its own state again on every run.
        m_Game.m_StateMac.ChangeState((int)GAME_STATE.GAME_STATE_APPRUN);
    }
}

/// <summary>
/// 游戏init状态
/// </summary>
public class GameState_Init : GameState
{
    public GameState_Init(GameMain gm)
    {
        m_Game = gm;
        m_StateType = (int)GAME_STATE.GAME_STATE_INIT;
    }

    public override void EnterState()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_INIT;
        GameUI.Get().DrawUI();
    }

    public override void Excute()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_INIT;
    }
}

/// <summary>
/// 游戏启动状态
/// </summary>
public class GameState_Start : GameState
{
    public GameState_Start(GameMain gm)
    {
        m_Game = gm;
        m_StateType = (int)GAME_STATE.GAME_STATE_START;
    }

    public override void EnterState()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_START;
        // Asks for the account on entry, then empties the mail list and clears the player's
        // FenShen flag. Every return to this state therefore starts with no mail.
        m_Game.GetAccount();
        GameUI.Get().DrawUI();
        GameMain.m_sGameMain.m_Me.m_Data.m_MailList.Clear();
        GameMain.m_sGameMain.m_Me.m_bFenShenInited = false;
    }

    public override void Excute()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_START;
    }
}


/// <summary>
/// 游戏切换地图状态
/// </summary>
public class GameState_Change_Scene : GameState
{
    public GameState_Change_Scene(GameMain gm)
    {
        m_Game = gm;
        m_StateType = (int)GAME_STATE.GAME_STATE_CSCENE;
    }

    public override void EnterState()
    {
        GameUI.Get().DrawUI();
        m_Game.m_State = GAME_STATE.GAME_STATE_CSCENE;
        // Position and direction are set before SetEnterScene. When a draw object exists, it is
        // updated so the model matches. The init board is shown while the stick and bottom buttons
        // are hidden.
        m_Game.m_Me.SetPosition(m_Game.m_StartPositin);
        m_Game.m_Me.SetDirection(new Vector3(0, m_Game.m_StartDir, 0));
        if (m_Game.m_Me.m_DrawObj != null)
        {
            m_Game.m_Me.m_DrawObj.UpdatePos();
            m_Game.m_Me.m_DrawObj.UpdateDirection();
        }
        m_Game.SetEnterScene();
        GameInitManager.Get().Show(true);
        StickManager.Get().Show(false);
        MainManager.Get().HideBottomButs();
    }

    public override void Excute()
    {
        m_Game.m_State = GAME_STATE.GAME_STATE_CSCENE;
        // Returns with no change while the scene is loading or no socket exists, and is retried on
        // each run of the machine. Once both hold, engine settings and the camera are prepared
        // before switching to the in-game state.
        if (!m_Game.LoadSceneOK())
        {
            return;
        }
        if(Net.Get().m_Socket == null)
        {
            return;
        }
        EEngine.Get().InitSettings();
        EEngine.Get().GetCamera().Find();
        m_Game.m_StateMac.ChangeState((int)GAME_STATE.GAME_STATE_GAME);
    }
}
