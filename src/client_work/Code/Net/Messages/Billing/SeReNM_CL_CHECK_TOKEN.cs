/*
 * Payment token request, message 1043. The client sends only the login type byte after the head.
 * The reply carries a token, a notify URI and a rate, which are passed to QHSDK with the current
 * purchase price and selected server id before recharge is started.
 */
using System;

/// <summary>
/// 客户端请求token
/// </summary> 
public class SeReNM_CL_CHECK_TOKEN : NetMsg
{
    public byte loginType;
    public string token;
    public string notifyUri;
    public int rate;
    //** Constructor
    public SeReNM_CL_CHECK_TOKEN()
    {
        m_ID = 1043;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    //** Overrides
    public override NetMsg Clone()
    {
        return new SeReNM_CL_CHECK_TOKEN();
    }
    //发送端组合信息
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatByte(loginType);
        return NetMsg.EndFormat();
    }
    //接收端组合信息
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        token = NetMsg.UnFormatString();
        notifyUri = NetMsg.UnFormatString();
        rate = NetMsg.UnFormatInt();
        // The price is cast to int before multiplying, so an m_BuyPrice of 6.5 becomes 6 and is
        // sent as "600".
        QHSDK.setParam(((int)RechargeManager.Get().m_BuyPrice * 100).ToString(), notifyUri, token, rate.ToString());
        // Both parameters and the server id are set before recharge(true) is called, so the SDK
        // has them when the payment starts.
        QHSDK.setGameServerId(LoginManager.Get().loginData.m_sSelect.serverid.ToString());
        QHSDK.recharge(true);
        NetMsg.EndUnFormat();

    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
    }
}
