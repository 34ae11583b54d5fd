/*
 * Formats a message whose body is an int count followed by one int per entry of m_TargetIds.
 * FomatMsg hands the body to the private SendMsg helper.
 */
using System.Collections;
using UnityEngine;

public class SendNM_QUE_WISH_OBJ : NetMsg
{
	public ArrayList m_TargetIds;

	public int m_TargetNum;

	public SendNM_QUE_WISH_OBJ()
	{
		m_ID = 887;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		FormatHead();
		this.SendMsg();
		return EndFormat();
	}

	private void SendMsg()
	{
		// A null list is sent as count 0 with no entries. m_TargetNum is always overwritten here,
		// so a value the caller sets is ignored.
		if (this.m_TargetIds == null)
		{
			m_TargetNum = 0;
			FormatInt(m_TargetNum);
		}
		else
		{
			m_TargetNum = m_TargetIds.Count;
			FormatInt(m_TargetNum);
			for (int i = 0; i < m_TargetIds.Count; i++)
			{
				FormatInt((int)m_TargetIds[i]);
			}
		}
	}
}
