/*
 * Stops an NPC where the client currently shows it: Execute decodes the message, looks the NPC up
 * by GUID, stores its present client-side position as m_GPos, halts movement and clears its
 * target.
 */
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;

public class RecvNPCStandMsg : NetMsg
{
    public long m_NPCGUID;                      //NPC唯一GUID

    public string m_Name;

    public Vector3 m_Pos;

    public int m_Dir;

    public RecvNPCStandMsg()
    {
        m_ID = MsgID.RECV_NPC_STAND;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override byte[] FomatMsg()
    {
        return null;
    }

    public override NetMsg Clone()
    {
        return new RecvNPCStandMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);

        ObjMonster pNPC = ObjManager.Get().GetObjByGUID(this.m_NPCGUID) as ObjMonster;
        if(pNPC == null)
        {
            return;
        }

        // 记录停止位置
        pNPC.m_GPos = pNPC.GetPosition();
        // The position is saved on the line above, before StopMoving runs.
        pNPC.StopMoving();
        pNPC.m_Target = null;
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_NPCGUID = NetMsg.UnFormatInt64();
        this.m_Name = NetMsg.UnFormatString();
        float fHalfWidth = GameMain.m_sGameMain.m_SceneSize.x * 0.5f;
        float fHalfDepth = GameMain.m_sGameMain.m_SceneSize.z * 0.5f;
        // Raw ints are scaled by 1/1024 and shifted by half the scene size: with a scene 200 wide,
        // raw 51200 gives 50 - 100 = -50.
        this.m_Pos.x = NetMsg.UnFormatInt() * 0.0009765625f - fHalfWidth;
        this.m_Pos.z = NetMsg.UnFormatInt() * 0.0009765625f - fHalfDepth;
        this.m_Dir = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
