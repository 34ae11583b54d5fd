/*
 * Message 485 serves in both directions. FomatMsg writes the int taskID. On receipt, Execute
 * decodes it and updates the client task state: tracking is removed, the task leaves the window
 * list, the loop and sky managers mark it, and each then re-checks.
 */
using UnityEngine;
using System;
using Games.GlobeDefine;

/// <玩家放弃任务>
public class TaskGiveUpMsg : NetMsg
{
    public int  taskID;
    public TaskGiveUpMsg()
        : base()
    {
        m_ID       = 485;
        m_MsgLen   = 0;
        m_Secret   = 123;
    }
    //--------------------------------------------client
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatInt(taskID);
        return NetMsg.EndFormat();
    }
    public override NetMsg Clone()
    {
        return new TaskGiveUpMsg();
    }

    //--------------------------------------------server
    public override void Execute(byte[] Data, int Index, int Cnt) //需要重载，某些msg没有execute，但重载后可以Clone
    {
        UnFomatMsg(Data, Index, Cnt);
        ZhuizongManager.Get().RemoveYijieZZ(taskID);//客户端表现现象
        WindowTaskManager.Get().DelFinishTask(taskID);
        // Both managers set state 2 before their Check calls run, so each check sees the abandoned
        // task already marked.
        LoopTaskManager.Get().SetLoopTaskState(taskID, 2);
        SkyTaskManager.Get().SetSkyTaskState(taskID, 2);
        LoopTaskManager.Get().CheckLoopTaskState();
        SkyTaskManager.Get().CheckSkyTaskState();
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        this.UnFormatHead();
        this.taskID = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}
