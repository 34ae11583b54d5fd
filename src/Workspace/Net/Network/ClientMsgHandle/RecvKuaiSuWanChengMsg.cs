using UnityEngine;

/// <summary>
/// Handles the KuaiSuWanCheng reply: an error byte of 1 shows the not-enough-yuanbao notice, and
/// any other value does nothing. FomatMsg writes the same head and single byte back out, following
/// the layout that UnFomatMsg reads.
/// </summary>
public class RecvKuaiSuWanChengMsg : NetMsg
{
	public byte m_err;
	
	public RecvKuaiSuWanChengMsg() 
	{
		m_ID = 979;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override NetMsg Clone()
	{
		return new RecvKuaiSuWanChengMsg();
	}
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{	
		UnFomatMsg(Data, Index, Cnt);
		
		if (m_err == 1)
		{
			ScreenFlowWordMgr.Get().YuanBaoBuZu();
		}
	}
	
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt); 
		UnFormatHead();
		m_err = NetMsg.UnFormatByte();
		NetMsg.EndUnFormat();
	}
	
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		
		NetMsg.FormatByte(m_err);

		return NetMsg.EndFormat();
	}
}
