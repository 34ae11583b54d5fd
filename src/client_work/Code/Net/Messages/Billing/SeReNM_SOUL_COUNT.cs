/*
 * Shenjiang sign-in query, message 873. The client sends errcode. For codes 0 and 1 the reply adds
 * a level and a count, which Execute places in item list 7 before opening the shenjiang panel.
 * Code 3 tells the panel there is none.
 */
using System;
using System.Collections;


/// <summary>
/// 签到神匠调用
/// </summary> 
public class SeReNM_SOUL_COUNT : NetMsg
{
    //Client to Server
    public byte errcode;
    private byte level;
    private byte count;
    public SeReNM_SOUL_COUNT()
    {
        m_ID = 873;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new SeReNM_SOUL_COUNT();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatByte(errcode);
        return NetMsg.EndFormat();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        errcode = NetMsg.UnFormatByte();
        // Codes 2 and 3 carry no extra fields.
        if (errcode == 0 || errcode == 1)
        {
            level = NetMsg.UnFormatByte();
            count = NetMsg.UnFormatByte();
        }
        else if (errcode == 2)
        {
        }
        NetMsg.EndUnFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        ArrayList spItem = GameMain.m_sGameMain.m_Me.m_ItemList[7];
        // The list is always cleared, so for codes 2 and 3 it stays empty, and code 2 makes no
        // panel call.
        spItem.Clear();
        if (errcode == 0 || errcode == 1)
        {
            spItem.Add(level);
            spItem.Add(count);
            // DengluManager's mbd is used without a null check, so the sign-in panel must already
            // exist.
            DengluManager.Get().mbd.OpenShenjiang();

        }
        else if (errcode == 3)
        {
            DengluManager.Get().mbd.Noshenjiang();
        }
    }
}
