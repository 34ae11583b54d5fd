/*
 * Opens the barracks panel when the server says so: the single barracks id byte decoded after the
 * head is passed to BarracksManager.ShowPanel.
 */
using Games.GlobeDefine;

public class RecvOpenBarracksMsg : NetMsg
{
    private byte barracksId;//军营Id
    public RecvOpenBarracksMsg()
    {
        m_ID = MsgID.RECV_OPENBARRACKS;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    public override NetMsg Clone()
    {
        return new RecvOpenBarracksMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        this.UnFomatMsg(Data, Index, Cnt);

        BarracksManager.Get().ShowPanel(barracksId);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        // Ids are one byte, so only 0 through 255 can arrive.
        this.barracksId = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
