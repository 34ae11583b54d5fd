using UnityEngine;

/// <summary>
/// Handles the answer to choosing a helpful partner by casting one result byte to ChooseRes.
/// Success tells HelpfulPartnerManager the choice is over. Partner-not-exist shows text 10686 and
/// closes the partner panel. The other two values and unknown bytes do nothing.
/// </summary>
public class RecvHelpfulPartnerChooseResMsg : NetMsg 
{
   
    byte errorid;

    /// <summary>
    /// Values count from 0 in declaration order, so byte 0 is success and byte 3 is
    /// partner-not-exist, and the server's byte must follow this order.
    /// </summary>
    enum ChooseRes
    {
        CHOSEHELPFULPARTNERRES_SUCCESS,
        CHOSEHELPFULPARTNERRES_OTHERERROR,
        CHOSEHELPFULPARTNERRES_NOPARTNER,
        CHOSEHELPFULPARTNERRES_PARTNERNOTEXIST
    };
	
    public RecvHelpfulPartnerChooseResMsg() 
	{
		m_ID = 1220;
		m_MsgLen = 0;
		m_Secret = 579;
	}
	
   public override NetMsg Clone()
	{
		return new RecvHelpfulPartnerChooseResMsg(); 
	}
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{	
		UnFomatMsg(Data, Index, Cnt);
        switch ((ChooseRes)errorid)
        {
            case ChooseRes.CHOSEHELPFULPARTNERRES_SUCCESS:
                HelpfulPartnerManager.Get().ChooseOver();
                break;
            case ChooseRes.CHOSEHELPFULPARTNERRES_OTHERERROR:
                break;
            case ChooseRes.CHOSEHELPFULPARTNERRES_NOPARTNER:
                break;
            case ChooseRes.CHOSEHELPFULPARTNERRES_PARTNERNOTEXIST:
                ScreenFlowWordMgr.Get().Add(10686);
                HelpfulPartnerManager.Get().Show(false);
                break;
        }

	}
	
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt); 
    		
		UnFormatHead();
        errorid = NetMsg.UnFormatByte();   
        
		
		NetMsg.EndUnFormat();
	}
}
