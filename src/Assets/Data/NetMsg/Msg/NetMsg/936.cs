/*
 * Previews the next dan guard stage. Parsing writes straight into the prepare manager's shared
 * data: next stage number, house and role stats, a fixed-length supply list, a boss id and a
 * counted list of monster waves. A nonzero boss is appended as the last wave. Execute then decides
 * whether to queue and show the prepare panel.
 */
using UnityEngine;
using System;

//<summary>
//77.	下一关卡预览(RecvDanGuardNextStageMsg)
//</summary>
public class RecvDanGuardNextStageMsg : NetMsg
{
	public RecvDanGuardNextStageMsg()
	{
		m_ID = ( short )NetMsgID.RecvDanGuardNextStageMsg_ID;
		
		m_MsgLen			= 0;
		m_Secret			= 123;
	}
	public override NetMsg Clone()
	{
		return ( NetMsg )new RecvDanGuardNextStageMsg();
	}	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
        if (DanGuardPrepareManager.Get().m_danGuardData.m_iNextStageNo == 1)//已全部闯过堕神殿
        {
            return;
        }

        // During an underway run only the stage label is refreshed, and the prepare panel is not
        // queued.
        if (GameMain.m_sGameMain.m_Me.m_Data.m_danStageState == enumDanStageState.ACTIVITY_DANHOUSEUNDERWAY)
        {
            DanGuardStateManager.Get().UpdateStageLabel();
            return;
        }
        // The Contains check keeps at most one prepare entry in the list, even when previews
        // repeat.
        if (!DanGuardPrepareManager.Get().m_danGuardData.m_NeedShowUI.Contains(DanGuardPrepareManager.Get()))
        {
            DanGuardPrepareManager.Get().m_danGuardData.m_NeedShowUI.Add(DanGuardPrepareManager.Get());
        }
        // Shown only when it is the sole entry; otherwise it stays in the list and is not shown
        // here.
        if (DanGuardPrepareManager.Get().m_danGuardData.m_NeedShowUI.Count == 1 && DanGuardPrepareManager.Get().m_danGuardData.m_NeedShowUI.Contains(DanGuardPrepareManager.Get()))
        {
            DanGuardPrepareManager.Get().Show(true);
        }
	}	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();

        DanGuardData data = DanGuardPrepareManager.Get().m_danGuardData;
        data.m_iNextStageNo = NetMsg.UnFormatInt();//下一关卡编号
        data.m_iDanHouseLife = NetMsg.UnFormatInt();//堕神殿生命
        data.m_iRoleLife = NetMsg.UnFormatInt();//角色生命值
        data.m_iRoleRage = NetMsg.UnFormatInt();//角色怒气
        data.m_iRemainSupplyPoint = NetMsg.UnFormatInt();//战场上剩余补给点
        data.m_supplyStateList.Clear();
        // The supply count comes from DanGuardData.m_DanSupplyMax rather than the message. Each
        // entry reads two bytes, evaluated left to right as the constructor's first and second
        // argument.
        for (int i = 0; i < DanGuardData.m_DanSupplyMax; ++i)
        {
            data.m_supplyStateList.Add(new Supply(NetMsg.UnFormatByte(), NetMsg.UnFormatByte()));
        }
        data.m_iBossId=NetMsg.UnFormatInt();//BOSS怪物ID
        // The wave count is sent on the wire, and each wave reads two ints.
        int iCount=NetMsg.UnFormatInt();
        data.m_monsterWaveList.Clear();
        for (int i = 0; i < iCount; ++i)
        {
            data.m_monsterWaveList.Add(new MonsterWave(NetMsg.UnFormatInt(), NetMsg.UnFormatInt(), false));
        }
        // A boss id of 0 adds no entry. Otherwise the boss is added with 1 and true, so 3 sent
        // waves plus a boss give 4 entries.
        if (data.m_iBossId != 0)
        {
            data.m_monsterWaveList.Add(new MonsterWave(data.m_iBossId, 1, true));
        }

		NetMsg.EndUnFormat();
	}	
};
