using UnityEngine;
using Games.GlobeDefine;

public class SendNM_QUE_WISH_PARTNER : NetMsg
{
	public GAME_SIG m_ShangXiangType;

	public byte m_ShangXiangCount;

	public SendNM_QUE_WISH_PARTNER()
	{
		m_ID = 888;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		// The GAME_SIG value is cast to byte, so only its low 8 bits are sent.
		FormatByte((byte)m_ShangXiangType);
		FormatByte(m_ShangXiangCount);
		return EndFormat();
	}
}
