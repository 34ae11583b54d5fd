/*
 * Carries message 787: an Int64 NPC GUID and then an int m_Red. On receipt, Execute decodes these
 * and looks the GUID up in ObjManager. When the result is an ObjMonster, it starts an
 * ObjEffect_XueQiu from that monster toward the local player, passing m_Red. Otherwise nothing
 * happens.
 */
using System;
using Games.GlobeDefine;


/// <特殊吸魂 787>
public class SpcGetSoulMsg : NetMsg
{
    public long m_NpcGuid;
    public int m_Red;

    public SpcGetSoulMsg()
    {
        m_ID = 787;
        m_MsgLen = 0;
        m_Secret = 357;
    }

    //----------------------------client

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatInt64(m_NpcGuid);
        NetMsg.FormatInt(m_Red);
        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return new SpcGetSoulMsg();
    }//克隆自己

    //----------------------------server

    public override void Execute(byte[] Data, int Index, int Cnt) //需要重载，某些msg没有execute，但重载后可以Clone
    {
        this.UnFomatMsg(Data, Index, Cnt);

        ObjMonster _Monster = ObjManager.Get().GetObjByGUID(this.m_NpcGuid) as ObjMonster;

        // The `as` cast also yields null when the object is not an ObjMonster, so such objects are
        // skipped here.
        if (null == _Monster)   //判断数据包的正确性
        {
            return;
        }

        new ObjEffect_XueQiu(_Monster, GameMain.m_sGameMain.m_Me, m_Red);
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_NpcGuid = NetMsg.UnFormatInt64();
        m_Red = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
