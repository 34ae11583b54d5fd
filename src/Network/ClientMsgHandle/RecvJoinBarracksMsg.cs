using UnityEngine;

/// <summary>
/// Handles the reply to joining a barracks. On JOINBARRACKS_OK it passes the barracks id and
/// yuanbao count to BarracksManager; on any other result it shows notice text 10121 on the barracks
/// board.
/// </summary>
public class RecvJoinBarracksMsg : NetMsg
{
    byte barracksID;
    /// <summary>
    /// The field starts as JOINBARRACKS_FAIL, and UnFomatMsg overwrites it before Execute tests it.
    /// </summary>
    byte m_res = (byte)JOIN_BARRACKS_RESULT.JOINBARRACKS_FAIL;
    int YuanBaoCnt;

    public RecvJoinBarracksMsg()
	{
		m_ID = 774;
		m_MsgLen = 0;
		m_Secret = 123;
	}
	
   public override NetMsg Clone()
	{
		return new RecvJoinBarracksMsg();
	}
	
	public override void Execute(byte[] Data, int Index, int Cnt)
	{	
		UnFomatMsg(Data, Index, Cnt);

        if (m_res == (byte)JOIN_BARRACKS_RESULT.JOINBARRACKS_OK)
        {
            BarracksManager.Get().JoinBarracksSucceed(barracksID, YuanBaoCnt);
        }
        else
        {
            BarracksManager.Get().m_broad.ShowNotice(true, 1, GameUI.Get().GetDicText(10121), false);
        }
	}
	
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt); 

		UnFormatHead();
        barracksID = NetMsg.UnFormatByte();
        m_res = NetMsg.UnFormatByte();
        YuanBaoCnt = NetMsg.UnFormatInt();
		
		NetMsg.EndUnFormat();
	}
}
