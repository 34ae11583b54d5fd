/// <summary>
/// Receiver for the science open-count message: Execute calls UnFomatMsg, whose body is empty, so
/// the packet is not read and the count, science id and level fields keep their defaults.
/// </summary>
public class RecvScienceOpenedCntMsg : NetMsg
{
    public int m_iCnt;
    public int m_iSciId;
    public int m_iLevel;

    public RecvScienceOpenedCntMsg()
    {
        m_ID = ( int )MsgID.MSG_SCIENCE_OPENCOUNTCHG;
        m_MsgLen = 0;
        m_Secret = 123;
    }


    public override NetMsg Clone()
    {
        return new RecvScienceOpenedCntMsg();
    }


    public override void Execute( byte[] Data, int Index, int Cnt )
    {
        UnFomatMsg( Data, Index, Cnt );
    }


    public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
    {
    }
}
