using UnityEngine;

/// <summary>
/// Stores which partner is currently helping. It reads two 64-bit ids and an int partner id after
/// the head and writes them straight into HelpfulPartnerManager's data, with no check and no view
/// refresh.
/// </summary>
public class RecvHelpfulPartnerInfoMsg : NetMsg 
{
   
    long iSpcGuid;
    long iPartnerGuid;
    int iPartnerId;
	
    public RecvHelpfulPartnerInfoMsg() 
	{
		m_ID = 1191;
		m_MsgLen = 0;
		m_Secret = 579;
	}
	
   public override NetMsg Clone()
	{
		return new RecvHelpfulPartnerInfoMsg(); 
	}
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{	
		UnFomatMsg(Data, Index, Cnt);

        HelpfulPartnerManager.Get().m_Data.m_curSpcGuid = iSpcGuid;
        HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid = iPartnerGuid;
        HelpfulPartnerManager.Get().m_Data.m_curPartnerId = iPartnerId;
	}
	
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt); 
		
		UnFormatHead();
        // The read order is spc guid, partner guid, then partner id.
        iSpcGuid = NetMsg.UnFormatInt64();
        iPartnerGuid = NetMsg.UnFormatInt64();
        iPartnerId = NetMsg.UnFormatInt();
   
		
		NetMsg.EndUnFormat();
	}
}
