/*
 * Makes an NPC stop attacking on server request: after the GUID is decoded, the matching
 * ObjMonster is given an idle AI command and its target is cleared.
 */
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;

public class RecvNPCStopAttackMsg : NetMsg
{
    public long m_NPCGUID;                      //NPC唯一GUID

    public RecvNPCStopAttackMsg()
    {
        m_ID = MsgID.RECV_NPC_STOP_ATTACK;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override byte[] FomatMsg()
    {
        return null;
    }

    public override NetMsg Clone()
    {
        return new RecvNPCStopAttackMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);

        ObjMonster pNPC = ObjManager.Get().GetObjByGUID(this.m_NPCGUID) as ObjMonster;
        if(pNPC == null)
        {
            return;
        }

        // 直接进入站立状态
        new AICommond_Idle(pNPC);
        // The AICommond_Idle instance is not kept, so whatever it does happens as it is built;
        // clearing m_Target afterwards drops the attack target.
        pNPC.m_Target = null;
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_NPCGUID = NetMsg.UnFormatInt64();
        NetMsg.EndUnFormat();
    }
}
