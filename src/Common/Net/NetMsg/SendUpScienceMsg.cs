/*
 * Builds request 746, which asks to upgrade a science. It writes the header and then the int
 * m_iScienceId. Clone returns a blank instance with the same ID and secret.
 */
using UnityEngine;
using Games.GlobeDefine;

/// <学习升级科技 746>
public class SendUpSciencesMsg : NetMsg
{
    /// <科技Id>
    public int m_iScienceId;

    public SendUpSciencesMsg()
        : base()
    {
        m_ID = 746;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new SendUpSciencesMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatInt(m_iScienceId);
        return NetMsg.EndFormat();
    }
}
