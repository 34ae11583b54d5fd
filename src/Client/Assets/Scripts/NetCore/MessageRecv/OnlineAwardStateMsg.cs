/*
 * Copies the online-reward state packet (state byte, remaining time int, remaining count byte)
 * into MainManager. State 1 zeroes the countdown; otherwise the server's remaining time is used.
 * State 0 with remaining time 0 sets m_LastOnLineAward and, except while the first packet is
 * handled, queues a notice. Any other combination clears the flag.
 */
using UnityEngine;

public class OnlineAwardStateMsg : NetMsg
{
    byte m_OnLineAwardState;       //1是领取剩余次数，0是正在领取，可领取中途离去
    int m_OnLineAwardRemainTime;   //距下次领取的剩余时间
    byte m_RemainNum;              // 在线奖励剩余次数
    public OnlineAwardStateMsg()
    {
        this.m_ID = 867;
        this.m_MsgLen = 0;
        this.m_Secret = 123;
    }

    /// <summary>
    /// Counts handled packets across all instances. It is incremented only after DealOnlineMsg, so
    /// it is still 0 while the first packet is being handled.
    /// </summary>
    public static int m_Count = 0;
    public override byte[] FomatMsg()
    {
        BeginFormat();
        FormatHead();

        FormatByte(1);
        return EndFormat();
    }

    //克隆消息包
    public override NetMsg Clone()
    {
        return new OnlineAwardStateMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        DealOnlineMsg();
        m_Count++;
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_OnLineAwardState = NetMsg.UnFormatByte();
        m_OnLineAwardRemainTime = NetMsg.UnFormatInt();
        m_RemainNum = NetMsg.UnFormatByte();
        
        EndUnFormat();
    }

   public void DealOnlineMsg()
    {
        MainManager.Get().m_OnLineAwardState = m_OnLineAwardState;
        MainManager.Get().m_OnLineAwardRemainNum = m_RemainNum;
        //计时器
        if (m_OnLineAwardState == 1)
        {
            // State 1 clears the timer whatever remaining time was received.
            MainManager.Get().remainTime = 0;
        }
        else
        {
            MainManager.Get().remainTime = m_OnLineAwardRemainTime;
        }
     

        if (m_OnLineAwardState == 0 && m_OnLineAwardRemainTime == 0) //在线奖励剩余时间0的时候需要刷新
        {
            MainManager.Get().m_LastOnLineAward = true;
            if (m_Count != 0)       //登陆这里，有可能有也可能没有
            {
                ScreenFlowWordMgr.Get().Add(GameUI.Get().GetDicText(10087), 1);
            }
        }
        else
        {
            MainManager.Get().m_LastOnLineAward = false;
        }
    }
}
