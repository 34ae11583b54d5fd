/*
 * Formats a message holding guid, then a byte count, then that many int pairs taken from the
 * parallel lists m_ItemID and m_ItemCount.
 */
using System.Collections;
using UnityEngine;

public class SendNM_QUERY_REFINE_EQUIP : NetMsg
{
	public long guid;

	public ArrayList m_ItemID;

	public ArrayList m_ItemCount;

	public SendNM_QUERY_REFINE_EQUIP()
	{
		this.m_ID = 891;
		this.m_MsgLen = 0;
		this.m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
		BeginFormat();
		base.FormatHead();
		FormatInt64(this.guid);
		// The count is truncated to a byte, so a list of 300 items sends 44 and only the first 44
		// pairs. Both lists must hold boxed ints, and m_ItemCount needs at least as many entries
		// as m_ItemID.
		byte b = (byte)this.m_ItemID.Count;
		FormatByte(b);
		for (byte b2 = 0; b2 < b; b2 = (byte)(b2 + 1))
		{
			FormatInt((int)this.m_ItemID[(int)b2]);
			FormatInt((int)this.m_ItemCount[(int)b2]);
		}
		return EndFormat();
	}
}
