using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reads the list of helpful players and their partners, hands it to HelpfulPartnerManager and asks
/// the manager to process it. Each entry holds a guid, a master name and a byte count of partner id
/// and level pairs, which go into the entry's dictionary.
/// </summary>
public class RecvHelpfulPartnerListMsg : NetMsg 
{
   
    
    byte iSpcCount;
    byte iPartnerCount;
    int iPartnerId;
    int iPartnerLevel;
    List<HelpfulSpc> helpfulspclist = new List<HelpfulSpc>();
	
    public RecvHelpfulPartnerListMsg() 
	{
		m_ID = 1188;
		m_MsgLen = 0;
		m_Secret = 579;
	}
	
   public override NetMsg Clone()
	{
		return new RecvHelpfulPartnerListMsg(); 
	}
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{	
		UnFomatMsg(Data, Index, Cnt);

        // The manager receives a reference to this message's own list, not a copy.
        HelpfulPartnerManager.Get().m_Data.m_helpfulspclist = this.helpfulspclist;

        HelpfulPartnerManager.Get().DealHelpfulSpcList();
	}
	
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt); 
		
		UnFormatHead();

        // The list is cleared before reading so that a reused instance does not append to older
        // entries.
        helpfulspclist.Clear();

        iSpcCount = NetMsg.UnFormatByte();
        for (int i = 0; i < iSpcCount; i++)
        {
            HelpfulSpc spc = new HelpfulSpc();
            spc.iSpcGuid = NetMsg.UnFormatInt64();
            spc.strMasterName = NetMsg.UnFormatString();

            iPartnerCount = NetMsg.UnFormatByte();
            for (int j = 0; j < iPartnerCount; j++)
            {
                iPartnerId = NetMsg.UnFormatInt();
                iPartnerLevel = NetMsg.UnFormatInt();

                // Dictionary.Add throws if the same partner id appears twice within one entry.
                spc.SpcHelpfulPartnerDic.Add(iPartnerId, iPartnerLevel);
            }
            helpfulspclist.Add(spc);
        }
	
		NetMsg.EndUnFormat();
	}
}
