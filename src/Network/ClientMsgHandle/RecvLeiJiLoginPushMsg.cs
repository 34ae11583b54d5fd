using UnityEngine;

/// <summary>
/// Receives the LeiJiLogin state pushed by the server. Three ints are read in order; the first and
/// third become LeiJiLoginManager's last date and flag, and then SetTime is called.
/// </summary>
public class RecvLeiJiLoginPushMsg : NetMsg
{
	int flag;
	int mlasttime = 1;
	
    public RecvLeiJiLoginPushMsg()
	{
		m_ID = 1096;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
    public override NetMsg Clone()
	{
		return new RecvLeiJiLoginPushMsg();   
	}
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{	
		UnFomatMsg(Data, Index, Cnt);
		LeiJiLoginManager.Get().m_iLastDate = mlasttime;
        LeiJiLoginManager.Get().m_iFlag = flag;
        LeiJiLoginManager.Get().SetTime();
	}
	
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt); 
		
		UnFormatHead();
		
		mlasttime = NetMsg.UnFormatInt();
        // The middle int must still be read so that the flag is taken from the correct position.
        int isCheat = NetMsg.UnFormatInt();      
        flag = NetMsg.UnFormatInt();        
        
       
		NetMsg.EndUnFormat();
	}
}
