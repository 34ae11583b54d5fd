/*
 * Formats a message whose body is one int: 2001 plus GuardWarManager's m_SceneType, read when
 * FomatMsg runs. For example, a scene type of 2 sends 2003.
 */
using UnityEngine;

public class SendNM_ACTIVITY_ENTERGUARDWARMsg : NetMsg
{
	public SendNM_ACTIVITY_ENTERGUARDWARMsg()
	{
		m_ID = 1110;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		FormatInt(2001 + (int)GuardWarManager.Get().m_SceneType);
		return EndFormat();
	}
}
