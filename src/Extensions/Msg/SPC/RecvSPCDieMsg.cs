/*
 * Applies a reported death to the object with the given GUID. The object's commands and ride
 * effect are removed, its death action and death AI state start, and any player target or tracked
 * selection on it is cleared. If it is the local player, GuajiManager.ExitGuaji runs, skill
 * booking is cancelled and the killer and death count are stored. The relive panel then opens
 * except on battleground, offline battleground and MAP_TYPE_DANHOUSE maps. On the two battleground
 * maps the own or enemy count drops and the score updates.
 */
using System;
using UnityEngine;

public class RecvSPCDieMsg : NetMsg
{
    public long m_SPCGUID;
    private string m_KilledByWho;
    int num;
    #region 构造函数
    public RecvSPCDieMsg()
    {
        m_ID          = 82;
        m_MsgLen      = 0;
        m_Secret      = 567;
    }
    public override byte[] FomatMsg()
    {
        return null;
    }
    public override NetMsg Clone()
    {
        return new RecvSPCDieMsg();
    }
    public override void Execute( byte[] Data, int Index, int Cnt )
    {
        UnFomatMsg( Data, Index, Cnt );

        // The as cast gives null both for an unknown GUID and for an object that is not an
        // ObjMonster; either way the message ends here.
        ObjMonster sMonster = ObjManager.Get().GetObjByGUID(m_SPCGUID) as ObjMonster;
        if (sMonster == null)
        {
            return;
        }


        if (sMonster.m_RideEffect != null)
        {
            sMonster.m_RideEffect.Destroy();
            sMonster.m_RideEffect = null;
        }

        sMonster.m_Rided = false;

        // Queued action and AI commands are cleared before the death action and state change are
        // issued.
        sMonster.ClearActCmd();
        sMonster.ClearAICmd();

        // 死亡动作, 动作播放完毕后不会重复播放
        new ObjActionCommond_SiWang( sMonster );
        // 切换ai状态到死亡状态
        sMonster.m_AIMac.ChangeState( (int)OBJ_AI_STATE.STATE_SIWANG );

        // 如果是目标清掉
        if ( GameMain.m_sGameMain.m_Me.m_Target == sMonster )
        {
            new AICommond_Idle( GameMain.m_sGameMain.m_Me );
        }

        //是否是自己死亡
        if (sMonster.GetGUID() == ObjectManager.Get().GetObjGuid())
        {
            ObjectManager.Get().Clear();
        }

        // This is a reference check against m_Me, while the battleground branch below compares
        // GUIDs.
        if (GameMain.m_sGameMain.m_Me == sMonster)
	    {
            GuajiManager.Get().ExitGuaji();
            SkillManager.Get().CancelBookSkill();
            ObjectManager.Get().Clear();
            GameMain.m_sGameMain.m_Me.m_Target = null;
            if (GameMain.m_sGameMain.m_SelectedCircle != null)
            {
                GameMain.m_sGameMain.m_SelectedCircle.Hide();
            }
            GameMain.m_sGameMain.m_Me.m_Data.m_sKilledByWho = m_KilledByWho;
            // num is the death count, read from the payload as a short.
            DiedReliveManager.Get().m_iDiedNum = num;
            if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND&&GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND
                && GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_DANHOUSE)
            {
                DiedReliveManager.Get().Show(true);
            }
		}

        // 判断是否在战场中
        if ( GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND || 
            GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND )
        {
            // 判断死亡的是不是主角
            if ( sMonster.GetGUID() == GameMain.m_sGameMain.m_Me.GetGUID() )
            {
                // Each death on these maps lowers exactly one counter, the player's own or the
                // enemy's, before the score is redrawn.
                ChallengeSingleManager.Get().m_iCurMeCnt--;
            }
            else
            {
                ChallengeSingleManager.Get().m_iCurEnemyCnt--;
            }

            ChallengeSingleManager.Get().SetScore( );
        }
    }
    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
        BeginUnFormat( Data, Index, Cnt );
        UnFormatHead();

        m_SPCGUID = UnFormatInt64();              // 玩家对象唯一ID
        num = UnFormatShort();
        m_KilledByWho = UnFormatString();         // 是被谁杀死的
        EndUnFormat();
    }
    #endregion
}
