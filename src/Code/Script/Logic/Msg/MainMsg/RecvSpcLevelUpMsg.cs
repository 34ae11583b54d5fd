/*
 * Handles the server's level-up notice for a character identified by GUID. Execute first parses
 * the GUID, new level, current experience and experience needed. If the GUID is the local
 * player's, it updates the player and any FenShen, refreshes the main and muster boards, shows a
 * tip, rechecks loop and sky tasks, and flags activities whose configured level equals the new
 * level. It then looks up the scene object with that GUID, copies the values into other players,
 * refreshes the tracked-object panel, plays the level-up effect and advances the local player's
 * goal level.
 */
using System;
using System.Net.Sockets;

/***********************************************
 * 人物升级
 * **********************************************/
public class RecvSpcLevelUpMsg : NetMsg
{
    //Members define:
    public long m_SpcGuid;
    public int m_SpcLevel;
    public int m_SpcCurExp;
    public int m_SpcLvlUpExp;
    /// <summary>
    /// Skill ID passed to UseSkill to play the level-up effect; it is a fixed value, not read from
    /// the message.
    /// </summary>
    private int m_EffectID = 999900;
    
	public RecvSpcLevelUpMsg()
	{
		m_ID				= 348;
		m_MsgLen			= 0;
		m_Secret			= 567;
	}

	public override NetMsg Clone()
	{
		return (new RecvSpcLevelUpMsg());
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
        UnFomatMsg(Data, Index, Cnt);
		// The local-player block runs only on a GUID match; the scene-object handling further down
		// runs in every case.
		if(m_SpcGuid == GameMain.m_sGameMain.m_Me.GetGUID() )
		{		
			// SetLevel takes a short, so the received int level is narrowed by the cast.
			GameMain.m_sGameMain.m_Me.SetLevel( (short)m_SpcLevel);
            if(GameMain.m_sGameMain.m_Me.m_FenShen != null)
            {
                GameMain.m_sGameMain.m_Me.m_FenShen.SetLevel((short)m_SpcLevel);
            }
			GameMain.m_sGameMain.m_Me.SetCurExp( m_SpcCurExp );
			GameMain.m_sGameMain.m_Me.SetNeedExp( m_SpcLvlUpExp);


            // All board refreshes are skipped while the main board is null.
            if (MainManager.Get().m_Broad != null)
            {
                MainManager.Get().m_Broad.SetExp();

                MainManager.Get().SetSky();
                MainManager.Get().SetHell();
                MainManager.Get().SetDan();
                MainManager.Get().OpenBut(true);

                
            }
            if (MusterManager.Get().mbd != null)
            {
                MusterManager.Get().mbd.UpdateData();
            }

            TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10162), 2);
            //如果是循环任务，必定会升级，所以检测是否完成
            LoopTaskManager.Get().CheckLoopTaskState();
            SkyTaskManager.Get().CheckSkyTaskState();
            // Unlock levels come from global text and are parsed with Convert.ToInt32, which
            // throws on non-numeric text and turns null into 0.
            int GlobalLv = System.Convert.ToInt32(GameUI.Get().GetGlobalText("TianGongLvLimit"));
            int DiFULv = System.Convert.ToInt32(GameUI.Get().GetGlobalText("DiFuLv"));
            int DouFaLv = System.Convert.ToInt32(GameUI.Get().GetGlobalText("DouFaChangLvLimit"));
            int DanLuLv = System.Convert.ToInt32(GameUI.Get().GetGlobalText("DanLuShouWeiLvLimit"));
            int IndexLv = System.Convert.ToInt32(GameUI.Get().GetGlobalText("jijiangkaiqiyindao"));
            // Matches use ==, so a marker is raised only on the exact level: with a limit of 30,
            // level 30 raises it and level 31 does not.
            if (m_SpcLevel == GlobalLv)
                MainManager.Get().TanHaoActivityOpen(EM_MODULES.MODULES_XIANYU, EM_ACTIVITYOPEN.SYSACTIVITY_AETHEREALLYPALACE);
            if (m_SpcLevel == DiFULv)
                MainManager.Get().TanHaoActivityOpen(EM_MODULES.MODULES_XIANYU, EM_ACTIVITYOPEN.SYSACTIVITY_HELL);
            if(m_SpcLevel == DouFaLv)
                MainManager.Get().TanHaoActivityOpen(EM_MODULES.MODULES_XIANYU, EM_ACTIVITYOPEN.ACTIVITY_DouFaChang);
            if (m_SpcLevel == DanLuLv)
                MainManager.Get().TanHaoActivityOpen(EM_MODULES.MODULES_XIANYU, EM_ACTIVITYOPEN.ACTIVITY_XiangLu);
            // Both branches show the new-feature panel; only the guidance level also queues
            // FirstOpenManager.SetNextFunction through a LoadCommond.
            if (m_SpcLevel == IndexLv)
            {
                NewWanFaSimpleManager.Get().Show();
                new LoadCommond(FirstOpenManager.Get().SetNextFunction);
            }                
            else
                NewWanFaSimpleManager.Get().Show();
            if (MapManager.Get().m_isOpen)
            {
                MapManager.Get().UpdateBiaoqian2();
            }
		}


		// This lookup also runs for the local player, so the player gets the effect and goal-level
		// handling below as well.
		MyObj pObj	= ObjManager.Get().GetObjByGUID(m_SpcGuid);
		if(pObj != null)
		{
		    // Only OBJ_TYPE_OTHER objects get the level and experience here; the local player was
		    // updated above.
		    if(pObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
			{
		          (pObj as ObjOther).SetLevel( (short)m_SpcLevel);
		          (pObj as ObjOther).SetCurExp( m_SpcCurExp );
		          (pObj as ObjOther).SetNeedExp( m_SpcLvlUpExp);
		    }

		    if(m_SpcGuid == ObjectManager.Get().GetObjGuid())
            {
			    ObjectManager.Get().UpdateMpcData(pObj as ObjMonster);
		    }
			//播放升级特效
            SkillManager.Get().UseSkill(pObj as ObjMonster, (pObj as ObjMonster).m_Target as ObjMonster, m_EffectID);

            // SetGoalLevel runs in both branches. The newcomer helper step 4 opens only when the
            // new level reaches the current goal, and that comparison happens before SetGoalLevel
            // changes the goal.
            if (pObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
            {
                  if(m_SpcLevel >= GameMain.m_sGameMain.m_Me.m_Data.m_GoalLevel)
                 {
                       GameMain.m_sGameMain.m_Me.m_Data.SetGoalLevel();
                       NewComerHelperManager.Get().SetIndex(4);
                       NewComerHelperManager.Get().Show(true);
                 }
                 else
                 {
                       GameMain.m_sGameMain.m_Me.m_Data.SetGoalLevel();
                  }
             }
		}		
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
	    NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
		// Read order must match the payload: a 64-bit GUID, then three ints for level, current
		// experience and experience needed.
		m_SpcGuid		=	NetMsg.UnFormatInt64() ;
		m_SpcLevel		= 	NetMsg.UnFormatInt();
		m_SpcCurExp		=	NetMsg.UnFormatInt();
		m_SpcLvlUpExp	=	NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
	}
}	// class RecvSpcLevelUpMsg
