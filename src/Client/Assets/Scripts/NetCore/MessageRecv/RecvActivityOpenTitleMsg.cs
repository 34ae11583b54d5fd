/*
 * Receives an activity-open notice carrying one int type and passes TickLoad to a new LoadCommond.
 * TickLoad returns false while MainManager has no m_Broad. Otherwise it calls TanHaoActivityOpen
 * for the xianyu module with the received type and returns true.
 */
using UnityEngine;

public class RecvActivityOpenTitleMsg : NetMsg
{
    private int openType;

    public RecvActivityOpenTitleMsg()
    {
        m_ID = 1093;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override NetMsg Clone()
    {
        return new RecvActivityOpenTitleMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        new LoadCommond(TickLoad);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    { 
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        openType = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();    
    }

    bool TickLoad()
    {
        if (MainManager.Get().m_Broad == null)
        {
            return false;
        }

        // openType is cast directly to EM_ACTIVITYOPEN, so server values must follow that enum's
        // numbering.
        MainManager.Get().TanHaoActivityOpen(EM_MODULES.MODULES_XIANYU,(EM_ACTIVITYOPEN)openType);
        return true;
    }
}
