/// <summary>
/// Dispatches soldiers for a general. After the head it writes m_GeneralID as an int and then
/// m_index as a short, in that order.
/// </summary>
public class SendDispatchSoldiersMsg : NetMsg
{
    public int m_GeneralID;
    public short m_index;


    public SendDispatchSoldiersMsg()
    {
        m_ID = 748;
        m_MsgLen = 0;
        m_Secret = 321;
    }

    public override NetMsg Clone()
    {
        return new SendDispatchSoldiersMsg();
    }

    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();

        NetMsg.FormatInt(m_GeneralID);
        NetMsg.FormatShort(m_index);

        return NetMsg.EndFormat();
    }

}
