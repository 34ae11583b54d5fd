/// <summary>
/// Sends the chosen battle tactic as one byte after the head. m_byTactic is the only field written.
/// </summary>
public class SendChangeBattleTacticMsg : NetMsg
{
    public byte m_byTactic;
	byte m_err;
	
    public SendChangeBattleTacticMsg()
    {
        m_ID = 878;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new SendChangeBattleTacticMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatByte(m_byTactic);

        return NetMsg.EndFormat();
    }
}
