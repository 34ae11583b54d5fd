/*
 * Decodes a challenge notice (type byte, applicant name and a second name) and queues an
 * announcement. Types 0 to 4 each pick a dictionary template that receives the applicant as {0}
 * and the second name as {1}.
 */
using UnityEngine;

public class RecvChallengeNoticeMsg : NetMsg 
{
    private byte type;
    private string applyName;
    private string mBTZName;

    public RecvChallengeNoticeMsg()
    {
        m_ID = 929;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override NetMsg Clone()
    {
        return new RecvChallengeNoticeMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        string tempStr = string.Empty;
        if (type == 0) //邀请
        {
            tempStr = string.Format(GameUI.Get().GetDicText(34032), applyName, mBTZName);
        }
        else if (type == 1) //接受
        {
            tempStr = string.Format(GameUI.Get().GetDicText(34033), applyName, mBTZName);
        }
        else if (type == 2) //拒绝
        {
            tempStr = string.Format(GameUI.Get().GetDicText(34034), applyName, mBTZName);
        }
        else if (type == 3) //取消
        {
            tempStr = string.Format(GameUI.Get().GetDicText(34035), applyName, mBTZName);
        }
        else if (type == 4) //成功
        {
            tempStr = string.Format(GameUI.Get().GetDicText(34036), applyName, mBTZName);
        }
        // This call runs for every type. An unknown type leaves tempStr as string.Empty, and that
        // empty string is still queued.
        AfficheManager.Get().AfficheQueue(tempStr);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    { 
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        type = NetMsg.UnFormatByte();
        applyName = NetMsg.UnFormatString();
        mBTZName = NetMsg.UnFormatString();
        NetMsg.EndUnFormat();
    }
}
