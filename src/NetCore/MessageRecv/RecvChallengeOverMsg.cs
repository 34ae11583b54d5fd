/*
 * Decodes the end-of-challenge result, an error byte and an int amount. Execute passes both,
 * together with true, to ChallengeSingleManager.ShowTZOver, which decides what to display.
 */
using UnityEngine;
using Games.GlobeDefine;
public class RecvChallengeOverMsg : NetMsg 
{
    private byte m_err; //错误码
    private int money; //获得

    public RecvChallengeOverMsg()
    {
        m_ID = 931;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override NetMsg Clone()
    {
        return new RecvChallengeOverMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        ChallengeSingleManager.Get().ShowTZOver(true, m_err, money);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    { 
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_err = NetMsg.UnFormatByte();
        money = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
