/*
 * Receives a typed notice whose content is a hyphen-separated string and queues a formatted
 * announcement. Types 1 and 2 each use their own dictionary template, filled with the second part
 * and the first part's integer value modulo 100. Type 1 also replaces colons in the second part
 * with spaces. Other types queue nothing.
 */
using Games.GlobeDefine;
 

public class RecvAfficheNewMsg : NetMsg
{
    private byte iAfficheType;
    private string strAfficheContent;
	
    public RecvAfficheNewMsg() 
    {
        m_ID = 1140;
        m_MsgLen = 0;
        m_Secret = 123;
    }
    
    //克隆消息包
    public override NetMsg Clone()
    { 
        return new RecvAfficheNewMsg() ;
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Types 1 and 2 read temp[0] and temp[1], so their content needs at least one hyphen.
        string[] temp = strAfficheContent.Split('-');
        switch (iAfficheType)
        {
            case 1:
                {
                    string tt1 = GameUI.Get().GetDicText(10576);
                    temp[1] = temp[1].Replace(":", " ");
                    // Example: "1203-12:30" splits into "1203" and "12 30", and 1203 % 100 = 3
                    // fills {1}. int.Parse throws if the first part is not numeric.
                    AfficheManager.Get().AfficheQueue(string.Format(tt1, temp[1], (int.Parse(temp[0])%100)));
                }
                break;
            case 2:
                {
                    string tt2 = GameUI.Get().GetDicText(10577);
                    AfficheManager.Get().AfficheQueue(string.Format(tt2,temp[1],(int.Parse(temp[0])%100)));
                }
                break;
        }
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    { 
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        iAfficheType = NetMsg.UnFormatByte();
        strAfficheContent = UnFormatString();
       
        NetMsg.EndUnFormat();
    }

    enum SysMsgType
    {
        TEAMWORKSYSMSGTYPE_INVALID = 0,
        TEAMWORKSYSMSGTYPE_BEGIN = 1,
        TEAMWORKSYSMSGTYPE_INVITE =2,
    };
}
