/*
 * Picks a helper partner. After the head it writes the master's 64-bit GUID, then the partner ID
 * and the copy type as ints.
 */
using System;

public class SendChooseHelpfulPartnerMsg : NetMsg
{
	public Int64 iMasterGuid;
	public int iPartnerId;
	public int iCopyType;
	
	public SendChooseHelpfulPartnerMsg()
	{
		m_ID     = 1190;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(iMasterGuid);
		NetMsg.FormatInt(iPartnerId);
		NetMsg.FormatInt(iCopyType);
		return NetMsg.EndFormat();
	}
}
