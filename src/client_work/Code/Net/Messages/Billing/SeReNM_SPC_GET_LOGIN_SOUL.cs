/*
 * Shenjiang sign-in reward claim. The client sends errcode. The reply carries a status and, for
 * status 0, a count byte. Execute then refreshes the sign-in panel whatever the status.
 */
using System;


/// <summary>
/// 领取神匠奖励
/// </summary> 
public class SeReNM_SPC_GET_LOGIN_SOUL : NetMsg
{
    //Client to Server
    public byte errcode;
    private byte count;
    public SeReNM_SPC_GET_LOGIN_SOUL()
    {
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new SeReNM_SPC_GET_LOGIN_SOUL();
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
        if (errcode == 0)
        {
            count = NetMsg.UnFormatByte();
        }
        else if (errcode == 1)
        {
            // For status 1 the method returns before EndUnFormat is reached.
            return;
        }
        NetMsg.EndUnFormat();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (errcode == 0)
        {

        }
        else if (errcode == 1)
        {
        }
        // Runs for every status and needs DengluManager's mbd to exist.
        DengluManager.Get().mbd.SetQiandao();
    }
}
