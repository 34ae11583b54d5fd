/*
 * Passes a server new-feature notice to NewWanFaSimpleManager. The order number is forwarded with
 * an on/off flag that is true only when the type equals GUIDE_STATUS_OPEN (2); every other type,
 * including 1, turns it off.
 */
using Games.GlobeDefine;
public class RecvNewWanFaFlagMsg : NetMsg
{
    enum EMM
    {
        GUIDE_STATUS_ING  = 1,
        GUIDE_STATUS_OPEN = 2,
    };
    private int m_Order;
    private int m_type;
    public RecvNewWanFaFlagMsg()
    {
        m_ID = MsgID.RECV_NEW_WANFA_FLAG;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvNewWanFaFlagMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);

        bool newWanFaOnOff = (m_type == (int)EMM.GUIDE_STATUS_OPEN) ? true : false;
        NewWanFaSimpleManager.Get().Show(m_Order, newWanFaOnOff);

    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.m_Order = NetMsg.UnFormatInt();
        // The wire order is the order value first, then the type.
        this.m_type = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
