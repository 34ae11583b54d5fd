using System;
using System.Net.Sockets;

/// <summary>
/// 返回升级兵神技信息
/// </summary>
public class RecvUpArmMsg : NetMsg
{
	public int m_iArmId;			//成功升级兵神技
	public byte m_byUpRes;			//0成功，否则失败
	public int m_Soul;			//当前拥有魂值
	
	public RecvUpArmMsg()
	{
		m_ID				= 745;
		m_MsgLen			= 0;
		m_Secret			= 123;
	}

	public override NetMsg Clone()
	{
		return (new RecvUpArmMsg());
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		// read and kept as RecvUpScienceMsg keeps its soul value
		UnFomatMsg(Data, Index, Cnt);
		// Soul changes only on result 0; on any other result the stored soul keeps its old value.
		if(m_byUpRes == 0)
		{
			GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurSoul = m_Soul;
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
		// The result byte comes before the arm ID on the wire, not in field order.
		m_byUpRes	= NetMsg.UnFormatByte();
		m_iArmId	= NetMsg.UnFormatInt();
		m_Soul		= NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
	}
}	// class RecvUpArmMsg
