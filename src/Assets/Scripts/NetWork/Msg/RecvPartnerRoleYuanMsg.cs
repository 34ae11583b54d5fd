/// <summary>
/// Receives four int values and writes them straight into the local player's data during decoding;
/// Execute does nothing beyond calling UnFomatMsg.
/// </summary>
public class RecvPartnerRoleYuanMsg : NetMsg
{
    public RecvPartnerRoleYuanMsg()
    {
        m_ID = MsgID.RECV_PARTNER_ROLEYUAN;
        m_MsgLen = 0;
        m_Secret = 111;
    }

    public override NetMsg Clone()
    {
        return new RecvPartnerRoleYuanMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        // Read in fixed order into m_iYuanHp, m_iYuanAtt, m_iYuanDefe and m_iYuanRoar, overwriting
        // earlier values.
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanHp = NetMsg.UnFormatInt();
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanAtt = NetMsg.UnFormatInt();
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanDefe = NetMsg.UnFormatInt();
        GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanRoar = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
