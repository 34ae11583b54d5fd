/*
 * Asks to unfreeze a partner by sending its 64-bit GUID after the head. Clone does not carry the
 * GUID over.
 */
using System;

public class SendChallengeUnfreezeMsg : NetMsg
{
    public Int64 m_PartnerGuid;


    public SendChallengeUnfreezeMsg()
    {
        m_ID = 930;
        m_MsgLen = 0;
        m_Secret = 199;
    }

    public override NetMsg Clone()
    {
        return new SendChallengeUnfreezeMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatInt64(m_PartnerGuid);

        return NetMsg.EndFormat();
    }
}
