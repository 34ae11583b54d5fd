/*
 * Adds a newly available task. Execute registers the task with the task window and tracker and
 * sets it to cannot-accept in the loop and sky managers. When AddNewYijieTask returns true, it
 * also shows a tip and rechecks those managers. Task 9 advances a newcomer guide step, and
 * ContinueMsg shows the new-task notice.
 */
using System;
using System.Net.Sockets;

public class RecvTaskNewMsg: NetMsg
{
    //Members define:
    public int taskID;
    public byte taskType;
    public byte taskQuality;
    
    public RecvTaskNewMsg()
    {
        m_ID = 416;
        m_MsgLen = 0;
        m_Secret = 789;
    }

    //Methods:
    public override NetMsg Clone()
    {
        return (new RecvTaskNewMsg());
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        bool ready =  WindowTaskManager.Get().AddNewYijieTask(taskID,taskType, taskQuality);
        ZhuizongManager.Get().AddYijieZZ(taskID);
        // The state is set before the ready branch, so the checks below see this task as
        // TS_CANTACCEPT.
        LoopTaskManager.Get().SetLoopTaskState(taskID, (int)WindowTaskManager.TASKSTATE.TS_CANTACCEPT);
        SkyTaskManager.Get().SetSkyTaskState(taskID, (int)WindowTaskManager.TASKSTATE.TS_CANTACCEPT);

        if (ready)
        {
            TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10165), 2);
            LoopTaskManager.Get().CheckLoopTaskState();
            SkyTaskManager.Get().CheckSkyTaskState();
        }
        if (taskID == 9)
        {
            NewComerGuideManager.Get().Guide((int)NewComerGuideManager.GuideType.G_bosslose, 3);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        taskID = NetMsg.UnFormatInt();
        taskType = NetMsg.UnFormatByte();
        taskQuality = NetMsg.UnFormatByte();
        NetMsg.EndUnFormat();
    }

    public override void ContinueMsg()
    {
        WindowTaskManager.Get().m_windowTaskBroad.ShowNewNotice();
    }
}	// class RecvTaskNewMsg
