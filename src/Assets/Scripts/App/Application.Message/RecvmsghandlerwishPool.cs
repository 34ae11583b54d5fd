/// <summary>
/// Receives the single-wish remaining time. The parser reads one int and passes it to
/// WishPoolManager.SetSingleRemainTime during parsing; DealMsg, which Execute calls afterwards, has
/// an empty body.
/// </summary>
public class RecvSinglgWishMsg : NetMsg
{	  
	public RecvSinglgWishMsg()
	{
		m_ID = (int)MsgID.MSG_SINGLGWISH;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override NetMsg Clone()
	{
		return new RecvSinglgWishMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);
        DealMsg();
	}
    
	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();

        int remainTime = NetMsg.UnFormatInt();
        WishPoolManager.Get().SetSingleRemainTime(remainTime);
	    
 	    NetMsg.EndUnFormat();
		
		
	}

    private void DealMsg()
    {
        
    }
}
