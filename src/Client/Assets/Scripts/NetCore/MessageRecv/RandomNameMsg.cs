/*
 * Carries the random-name exchange in the same field order both ways: errcode, sex, first-name
 * index and last-name index, each a short. Execute decodes the reply and passes the four values to
 * CreateRoleManager.SetRandomName.
 */
using UnityEngine;

public class RandomNameMsg : NetMsg
{
    public short errcode;
    /// <summary>
    /// Both indices stay -1 until they are set or received.
    /// </summary>
    public short firstnameIndex = -1;
    public short lastnameIndex = -1;
    public short sex;

    public RandomNameMsg()
    {
        m_ID = 5;
        m_MsgLen = 0;
        m_Secret = 333;
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        // The write order matches the read order in UnFomatMsg. Reordering either side would
        // misassign all four shorts.
        FormatShort(errcode);
        FormatShort(sex);
        FormatShort(firstnameIndex);
        FormatShort(lastnameIndex);
        return EndFormat();
    }

    //克隆消息包
    public override NetMsg Clone()
    {
        return new RandomNameMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        CreateRoleManager.Get().SetRandomName(errcode, sex, firstnameIndex, lastnameIndex);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    { 
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        errcode = NetMsg.UnFormatShort();
        sex = NetMsg.UnFormatShort();
        firstnameIndex = NetMsg.UnFormatShort();
        lastnameIndex = NetMsg.UnFormatShort();
        NetMsg.EndUnFormat();
    }
}
