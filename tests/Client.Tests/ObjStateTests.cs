/*
 * Checks two state machines: GameMain's game states through its StateMachine, and a monster's
 * action states. Those action states are driven by commands that CommondManager applies on Tick
 * and by the monster's own Tick as EngineLoop time advances. Every object test starts from
 * NewGame, which clears the shared engine clock and command queue so no earlier test leaves state
 * behind.
 */
using System.Collections.Generic;
using Games.GlobeDefine;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

// The state machines: GameMain's game states, and a world object's action states as the ObjActionCommond_*
// commands change them.
public class ObjStateTests
{
    /// <summary>
    /// Resets the static EngineLoop and CommondManager, then builds a GameMain whose layer table
    /// holds only Ground (9) and Player (10).
    /// </summary>
    internal static GameMain NewGame()
    {
        EngineLoop.Reset();
        CommondManager.Get().Clear();
        GameMain gm = new GameMain();
        gm.m_LayerDic = new Dictionary<string, int>();
        gm.m_LayerDic.Add("Ground", 9);
        gm.m_LayerDic.Add("Player", 10);
        return gm;
    }

    [Fact]
    public void GameMainMovesBetweenTheGameStatesItRegistered()
    {
        GameMain gm = NewGame();
        gm.m_StateMac = new StateMachine();
        gm.m_StateMac.RegState(new GameState_Run(gm));
        gm.m_StateMac.RegState(new GameState_Init(gm));

        gm.ChangeState(GAME_STATE.GAME_STATE_APPRUN);
        Assert.Equal((int)GAME_STATE.GAME_STATE_APPRUN, gm.GetGameState());
        Assert.Equal(GAME_STATE.GAME_STATE_APPRUN, gm.m_State);
        // GameState_Run asks for itself every tick and stays
        gm.m_StateMac.Run();
        Assert.Equal((int)GAME_STATE.GAME_STATE_APPRUN, gm.GetGameState());

        gm.ChangeState(GAME_STATE.GAME_STATE_INIT);
        Assert.Equal((int)GAME_STATE.GAME_STATE_INIT, gm.GetGameState());
        Assert.Equal(GAME_STATE.GAME_STATE_INIT, gm.m_State);

        // a state that was never registered leaves the machine where it is
        gm.ChangeState(GAME_STATE.GAME_STATE_CSCENE);
        Assert.Equal((int)GAME_STATE.GAME_STATE_INIT, gm.GetGameState());
        gm.m_StateMac.Run();
        Assert.Equal(GAME_STATE.GAME_STATE_INIT, gm.m_State);
    }

    [Fact]
    public void AMonsterDiesThroughItsCommandAndStandsAgainWhenRelived()
    {
        NewGame();
        ObjMonster monster = new ObjMonster();
        monster.Init();
        Assert.Equal(OBJ_ACTION.OBJ_STATE_ZHAN_LI, monster.GetActionState());
        Assert.Equal(OBJ_AI_STATE.STATE_IDLE, monster.GetAIState());

        // The command object is not kept: the test relies on its constructor handing it to
        // CommondManager, and the state only changes once Tick runs it.
        new ObjActionCommond_SiWang(monster);
        CommondManager.Get().Tick();
        Assert.Equal(OBJ_ACTION.OBJ_STATE_SI_WANG, monster.GetActionState());
        Assert.True(monster.IsDead());

        monster.OnRelive(0, 0);
        Assert.False(monster.IsDead());
        Assert.Equal(OBJ_ACTION.OBJ_STATE_ZHAN_LI, monster.GetActionState());
    }

    [Fact]
    public void AnAttackPlaysOnceAndGoesBackToStanding()
    {
        NewGame();
        ObjMonster monster = new ObjMonster();
        monster.Init();

        new ObjActionCommond_GongJi1(monster);
        CommondManager.Get().Tick();
        Assert.Equal(OBJ_ACTION.OBJ_STATE_GONG_JI_1, monster.GetActionState());
        Assert.True(monster.m_bAttacking);

        // Three 0.1 s steps of the engine clock, each followed by the monster's Tick, are enough
        // for the attack to finish and the monster to stand again.
        for (int i = 0; i < 3; i++)
        {
            EngineLoop.Step(0.1f);
            monster.Tick();
        }
        Assert.Equal(OBJ_ACTION.OBJ_STATE_ZHAN_LI, monster.GetActionState());
        Assert.False(monster.m_bAttacking);
    }

    [Fact]
    public void MoveToRunsThereStandsAndCallsBack()
    {
        NewGame();
        ObjMonster monster = new ObjMonster();
        monster.SetBorn(Vector3.zero);
        monster.Init();
        // At 10 units per second the 3-unit run takes about 0.3 s, so a few of the 0.1 s steps
        // below should reach it; the loop allows 20 and stops once the callback has set arrived.
        monster.m_CurSpeedMag = 10f;
        int arrived = -1;

        // The callback receives the 7 passed as the last argument, which tells the test that
        // arrival fired.
        monster.MoveTo(new Vector3(3, 0, 0), delegate(int attr) { arrived = attr; }, 7);
        CommondManager.Get().Tick();
        Assert.Equal(OBJ_ACTION.OBJ_STATE_PAO_BU, monster.GetActionState());

        for (int i = 0; i < 20 && arrived == -1; i++)
        {
            EngineLoop.Step(0.1f);
            CommondManager.Get().Tick();
            monster.Tick();
        }
        Assert.Equal(7, arrived);
        // Precision 1 means x must round to 3.0 at one decimal place; the emptied waypoint list
        // shows the path was used up.
        Assert.Equal(3f, monster.GetPosition().x, 1);
        Assert.Equal(0, monster.m_WayPointList.Count);
        Assert.Equal(OBJ_ACTION.OBJ_STATE_ZHAN_LI, monster.GetActionState());
    }
}
