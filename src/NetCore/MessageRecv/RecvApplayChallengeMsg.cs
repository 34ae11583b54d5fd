/*
 * Decodes the one-byte error code of a challenge application reply and shows the matching
 * scrolling message. Code 0 shows nothing. Codes 1 and 13 format the opening level into their
 * text. Codes 2 through 8 and 14 each show a fixed text, and any other code falls through to a
 * generic text.
 */
using UnityEngine;
using Games.GlobeDefine;
public class RecvApplayChallengeMsg : NetMsg
{
    private byte m_err; //错误码
    /// <summary>
    /// temp and openlv cache the globalconf lookup for this instance.
    /// </summary>
    private Table temp;
    private int openlv;

    public RecvApplayChallengeMsg()
    {
        m_ID = 919;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override NetMsg Clone()
    {
        return new RecvApplayChallengeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // The lookup runs only on first use in an instance. Clone returns a new instance without
        // these fields, so each clone reads the table again.
        if (temp == null)
        {
            temp = TableManager.Get().GetTableFrom("globalconf");
            openlv = System.Convert.ToInt32(temp.GetIniData("openzaixianjingjilv", "Value"));
        }


        if (m_err == 0 ) 
        {
       
        }

        else if (m_err == 1 ) 
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(34026),openlv), 0);
        }
        else if (m_err == 13)
        {
            ScreenFlowWordMgr.Get().Add(string.Format(GameUI.Get().GetDicText(34027),openlv),  0);
        }
        else if(m_err == 2 ) 
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(34025), 0);
        }
        else if (m_err == 3)
        {
            // Codes 3, 5 and 7 use the same texts as the accept-challenge reply. Code 14 here uses
            // a different text from that reply.
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(34019), 0);
        }
        else if (m_err == 4)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(34024), 0);
        }
        else if (m_err == 5)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(34020), 0);
        }
        else if (m_err == 6)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(34028), 0);
        }
        else if (m_err == 7)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(34021), 0);
        }
        else if (m_err == 8)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(34029), 0);
        }
        else if (m_err == 14)
        {
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(34030), 0);
        }
        else
        {
            // Unlisted codes, for example 9 or 12, end here instead of being ignored.
            ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(34031), 0);
        }


    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    { 
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_err = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }
}
