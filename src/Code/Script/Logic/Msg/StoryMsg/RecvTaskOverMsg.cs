/*
 * Handles the server's answer to handing in a task. On error code 0, the task is removed from the
 * tracker and task window and set to finished in the loop and sky managers, each followed by a
 * recheck. Error 14 shows text 10166, and any other code shows nothing. FomatMsg writes the same
 * byte-then-int layout that UnFomatMsg reads.
 */
using System;
using System.Net.Sockets;

public class RecvTaskOverMsg: NetMsg
{
    //Members define:
    public byte errID;
    public int taskID;
    
    public RecvTaskOverMsg()
    {
        m_ID = 422;
        m_MsgLen = 0;
        m_Secret = 789;
    }

    //Methods:
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatByte(errID);
        NetMsg.FormatInt(taskID);
        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return (new RecvTaskOverMsg());
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        if (errID == 0)
        {
            ZhuizongManager.Get().RemoveYijieZZ(taskID);
            WindowTaskManager.Get().DelFinishTask(taskID);
            // Each manager's state is set before its Check call, so the check sees the task as
            // finished.
            LoopTaskManager.Get().SetLoopTaskState(taskID, (int)WindowTaskManager.TASKSTATE.TS_FINISH);
            LoopTaskManager.Get().CheckLoopTaskState();
            SkyTaskManager.Get().SetSkyTaskState(taskID, (int)WindowTaskManager.TASKSTATE.TS_FINISH);
            SkyTaskManager.Get().CheckSkyTaskState();
        }
        else if (errID == 14)
        {
            ScreenFlowWordMgr.Get().Add(10166);
        }

        
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);		
        UnFormatHead();		
        errID 	= NetMsg.UnFormatByte();
        taskID 	= NetMsg.UnFormatInt();
		
        NetMsg.EndUnFormat();
    }
}	// class RecvTaskOverMsg
