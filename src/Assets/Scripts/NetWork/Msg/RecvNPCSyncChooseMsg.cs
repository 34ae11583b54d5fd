/*
 * Records which player the server picked to sync an NPC. The NPC's m_SyncGUID is set to that
 * player's GUID, and the NPC's current position is sent back through SendNPCToPosMsg. The local
 * player's sync counter goes up when the pick is this client.
 */
using UnityEngine;
using Games.LogicObj;

public class RecvNPCSyncChooseMsg : NetMsg
{

    public long m_SPCGUID; //适合点击的玩家
    public long m_NPCGUID; //点击任务NPC

    public RecvNPCSyncChooseMsg()
    {
        m_ID = MsgID.RECV_NPC_SYNCCHOOSE;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNPCSyncChooseMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);

        ObjMonster npc = ObjManager.Get().GetObjByGUID(this.m_NPCGUID) as ObjMonster;
        if (npc == null)
        {
            return;
        }

        npc.m_SyncGUID = this.m_SPCGUID;
        // Sent only after m_SyncGUID is set, using the client-side position.
        npc.SendNPCToPosMsg(npc.GetPosition());

        // 辅助统计
        if (this.m_SPCGUID == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            GameMain.m_sGameMain.m_Me.m_SyncCount++;
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_SPCGUID = NetMsg.UnFormatInt64();
        this.m_NPCGUID = NetMsg.UnFormatInt64();
        NetMsg.EndUnFormat();
    }
}
