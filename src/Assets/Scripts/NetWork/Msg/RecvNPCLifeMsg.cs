/*
 * Handles the server's NPC hit-point update: Execute decodes the NPC GUID and life value, finds
 * the object in ObjManager, and writes the life as its HP. That HP then goes to the tracked object
 * data when its GUID matches. By NPC type, the HP-to-max ratio also drives the stove life bar or
 * the guard-base progress bar, with the float cast so that 30 of 120 gives 0.25 rather than 0.
 */
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;

public class RecvNPCLifeMsg : NetMsg
{
    public long m_NPCGUID;

    public int m_Life;

    public RecvNPCLifeMsg()
    {
        m_ID = MsgID.RECV_NPC_LIFE;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override byte[] FomatMsg()
    {
        return null;
    }

    public override NetMsg Clone()
    {
        return new RecvNPCLifeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);

        // The as-cast yields null both for an unknown GUID and for an object that is not an
        // ObjMonster; either way the message is dropped.
        ObjMonster pNPC = ObjManager.Get().GetObjByGUID(this.m_NPCGUID) as ObjMonster;
        if(pNPC == null)
        {
            return;
        }

        //更新血量
        pNPC.SetHp(this.m_Life);

        //如果任务是护送NPC
        if (ObjectManager.Get().objectData.ObjGuid == this.m_NPCGUID)
        {
            ObjectManager.Get().UpdateNpcData(pNPC);
        }

        if (pNPC.GetNPCType() == (int)NPC_TYPE.NPCTYPE_DAN_GUEAD_STOVE)
        {
            DanGuardStateManager.Get().UpdateStoveLife(((float)pNPC.GetHp()) / pNPC.GetMaxHp());
        }

        if(pNPC.GetNPCType() == (int)NPC_TYPE.NPCTYPE_GUARD_BASE)
        {
            GuardWarSceneTipManager.Get().SetHpProgressBar(((float)pNPC.GetHp()) / pNPC.GetMaxHp());
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_NPCGUID = NetMsg.UnFormatInt64();
        this.m_Life = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
