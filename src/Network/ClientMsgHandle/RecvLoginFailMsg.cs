using UnityEngine;

/// <summary>
/// Handles a failed login by hiding the waiting indicator and then using LoadCommond to pass the
/// account and the short error code to LoginManager once its static instance exists.
/// </summary>
public class RecvLoginFailMsg : NetMsg
{
	short errcode;
	string account = string.Empty;	
	
    public RecvLoginFailMsg() 
	{	
		m_ID = 4;
		m_MsgLen = 0;
		m_Secret = 321;
	}
	
   public override NetMsg Clone()
	{
		return new RecvLoginFailMsg();   
	}
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{	
		UnFomatMsg(Data, Index, Cnt);
		
		GameUI.Get().ShowIndicator(false);
		
		new LoadCommond(this.TickLoad);
	}
	
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt); 
		
		UnFormatHead();
		// The account string comes before the error code in the message.
		account = NetMsg.UnFormatString();    
        errcode = NetMsg.UnFormatShort();        
        
        
       
		NetMsg.EndUnFormat();
	}
	
	/// <summary>
	/// Returns false while LoginManager.m_Manager is null, so the failure is not handled before the
	/// manager exists.
	/// </summary>
	private bool TickLoad()
	{
		if(LoginManager.m_Manager != null)
		{
			LoginManager.Get().DealLoginFailMsg(account, errcode);
			return true;
		}
		return false;
	}
}
