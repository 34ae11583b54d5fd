/*
 * Reports experience gained by the character. It parses an amount and a source byte, adds a system
 * chat line whose text depends on the source, and refreshes the experience display if the main
 * board is open.
 */
using System;
using System.Net.Sockets;
/// <summary>
/// 英魂经验
/// </summary>
public class RecvSPCExpMsg : NetMsg
{
    public int m_spcExp;
    public byte m_type;

    public RecvSPCExpMsg()
    {
        m_ID = 105;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    public override NetMsg Clone()
    {
        return new RecvSPCExpMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        switch (m_type)
        {
            case 0://杀怪获得
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10160),m_spcExp));
                break;
            case 1://任务获得
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10161), m_spcExp));
                break;
            // Unknown source values reuse the kill text 10160, so only type 1 produces a different
            // line.
            default:
                ChatManager.Get().AddSysText(string.Format(GameUI.Get().GetDicText(10160), m_spcExp));
                break;
        }      
        if (MainManager.Get().m_Broad != null)
        {
            MainManager.Get().m_Broad.SetExp();
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        // In the payload, the amount comes before the source byte.
        m_spcExp = NetMsg.UnFormatInt();
        m_type = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
