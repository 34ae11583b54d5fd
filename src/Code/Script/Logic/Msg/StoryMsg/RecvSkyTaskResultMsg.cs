/*
 * Shows a floating message for a sky-task result code: 48, 46 and 47 map to texts 10157, 10158 and
 * 10159, and any other code shows nothing.
 */
using System;
using System.Net.Sockets;

public class RecvSkyTaskResultMsg: NetMsg
{
    //Members define:
    private byte errorid;
    public RecvSkyTaskResultMsg()
    {
        m_ID = 1026;
        m_MsgLen = 0;
        m_Secret = 123;
    }

    //Methods:
    public override NetMsg Clone()
    {
        return (new RecvSkyTaskResultMsg());
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        switch (errorid)
        {
            case 48:
                ScreenFlowWordMgr.Get().Add(10157);
                break;
            case 46:
                ScreenFlowWordMgr.Get().Add(10158);
                break;
            case 47:
                ScreenFlowWordMgr.Get().Add(10159);
                break;
        }   
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // The payload after the header is a single byte.
        errorid = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}	// class RecvSkyTaskResultMsg
