/*
 * Applies a server NPC state change: Execute decodes the GUID and state, and only state value 10
 * has an effect, hiding the object found by that GUID. Other state values are decoded and ignored.
 */
using UnityEngine;
using Games.LogicObj;

public class RecvNPCStateMsg : NetMsg
{

    public long npcguid;
    public int npcstate;

    public RecvNPCStateMsg()
    {
        m_ID = MsgID.RECV_NPC_STATE;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNPCStateMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
        MyObj pObj;
        switch(npcstate)
        {
            case 10:
                // A missing GUID is skipped; the found object is cast to ObjMonster before Hide is
                // called.
                pObj = ObjManager.Get().GetObjByGUID(npcguid);
                if(pObj != null)
                {
                    (pObj as ObjMonster).Hide();
                }
                break;

        }
        
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.npcguid = NetMsg.UnFormatInt64();
        this.npcstate = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
