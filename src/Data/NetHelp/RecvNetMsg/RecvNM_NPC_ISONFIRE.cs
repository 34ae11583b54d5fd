/*
 * Sets a scene monster's burning flag. The payload holds a GUID and a state byte. Execute looks
 * the object up by GUID and sets OnFire only if the object is an ObjMonster.
 */
using System;

// 场景怪物是否着火
public class RecvNM_NPC_ISONFIRE : NetMsg
{
    long guid;
    byte state;		// 0 没着 1 着火

    public RecvNM_NPC_ISONFIRE()
    {
        m_ID = 957;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNM_NPC_ISONFIRE();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);

        // 解包头
        UnFormatHead();
        guid = NetMsg.UnFormatInt64();
        state = NetMsg.UnFormatByte();
        EndUnFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data,Index,Cnt);
        MyObj obj = ObjManager.Get().GetObjByGUID(guid);
        // A null lookup result fails the is test, so nothing happens. State 1 gives true; 0 and
        // every other value give false.
        if (obj is ObjMonster)
        {
            (obj as ObjMonster).OnFire = state == 1 ? true : false;
        }
    }
}
