/*
 * Applies the result of a science upgrade. On result byte 0, the player's current soul value is
 * replaced with the server's total; any other result leaves it unchanged.
 */
using System;
using System.Net.Sockets;

/// <summary>
/// 返回升级科技信息
/// </summary>
public class RecvUpScienceMsg : NetMsg
{
	public byte m_byUpRes;			//0成功，否则失败
	public int m_iScienceId;		//成功升级科技
	public int m_Soul;			//当前拥有魂值
	
	public RecvUpScienceMsg()
	{
		m_ID				= 747;
		m_MsgLen			= 0;
		m_Secret			= 123;
	}

	public override NetMsg Clone()
	{
		return (new RecvUpScienceMsg());
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
		if(m_byUpRes == 0)
		{
			//升级成功
			GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurSoul = m_Soul;
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
		// The result byte comes first, then the science ID, then the soul total.
		m_byUpRes	= NetMsg.UnFormatByte();
		m_iScienceId	= NetMsg.UnFormatInt();
		m_Soul		= NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
	}
}	// class RecvUpScienceMsg
