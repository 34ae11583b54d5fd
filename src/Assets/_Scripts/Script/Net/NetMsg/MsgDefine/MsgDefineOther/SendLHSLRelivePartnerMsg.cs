/*
 * Sends a partner revive request: the role's 64-bit ID, the partner ID as an int, then the
 * operation type as a byte, in that order after the head.
 */
using System;

public class SendLHSLRelivePartnerMsg : NetMsg
{	
	public Int64 iRoleId;
	public int iPartnerId;
	public byte iOperateType;
	
	public SendLHSLRelivePartnerMsg()
	{
		m_ID     = 1068;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
		NetMsg.FormatInt64(iRoleId);
		NetMsg.FormatInt(iPartnerId);
		NetMsg.FormatByte(iOperateType);
		return NetMsg.EndFormat();
	}
}
