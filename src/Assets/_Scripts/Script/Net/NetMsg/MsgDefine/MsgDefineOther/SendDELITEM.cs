/*
 * Asks the server to delete an item, sending its 64-bit GUID after the message head.
 */
using System;


public class SendDELITEM : NetMsg
{	
	public Int64 m_itemGuid;

	// Constructors
	public SendDELITEM() 
	{
		m_ID     = 178;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
	public override byte[] FomatMsg()
	{
		NetMsg.BeginFormat();
		FormatHead();
	
		NetMsg.FormatInt64(m_itemGuid);
		
		return NetMsg.EndFormat();
	}
}
