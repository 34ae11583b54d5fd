/*
 * Decodes the reply to accepting a challenge: an error byte, a 64-bit guid and a name. Execute
 * shows a scrolling message chosen by the error code. Code 0 shows nothing. Codes 1, 3, 5, 7 and
 * 14 each show their own dictionary text, and any other code produces no message.
 */
using UnityEngine;

using Games.GlobeDefine;
public class RecvAcceptChallengeMsg : NetMsg
{
    private byte m_err; //错误码
    private long guid;
    private string name;
    private Table temp;
    private int openlv;

    public RecvAcceptChallengeMsg()
    {
        m_ID = 924;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override NetMsg Clone()
    {
        return new RecvAcceptChallengeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt); 

  
        if (m_err == 0) 
        { 
        }
        else if (m_err == 1)
        {
            // Only code 1 needs the opening level. It is read from globalconf's
            // openzaixianjingjilv entry on every such reply and formatted into the text.
            temp = TableManager.Get().GetTableFrom("globalconf");
            openlv = System.Convert.ToInt32(temp.GetIniData("openzaixianjingjilv", "Value"));
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(34018), openlv), 0);
        }
        else if (m_err == 3)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(34019), 0);
        }
        else if (m_err == 5)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(34020), 0);
        }
        else if (m_err == 7)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(34021), 0);
        }
        else if (m_err == 14)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(34022), 0);
        }


    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    { 
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_err = NetMsg.UnFormatByte();
        // guid and name follow the error byte and must be read in this order to consume the
        // packet.
        guid =  NetMsg.UnFormatInt64();
        name =  NetMsg.UnFormatString(); 
        NetMsg.EndUnFormat();
    }
}
