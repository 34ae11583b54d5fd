/*
 * Forwards a task progress update (error code, task ID, type, string ID and count) to the task
 * window. It then refreshes the tracker and the loop and sky task UIs for that task.
 */
using System;
using System.Net.Sockets;

public class RecvTaskProcessMsg: NetMsg
{
    //Members define:
    private byte errcode;
    private int taskID;
    private byte taskType;
    private string strID = string.Empty;
    private int count;
    public RecvTaskProcessMsg()
    {
        m_ID = 759;
        m_MsgLen = 0;
        m_Secret = 321;
    }

    //Methods:
    public override NetMsg Clone()
    {
        return (new RecvTaskProcessMsg());
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        WindowTaskManager.Get().UpdateTaskProcess(errcode, taskID, taskType, strID, count);
        ZhuizongManager.Get().UpdateYijieZZ(taskID);
        
        LoopTaskManager.Get().UpdateLoopTaskUI(taskID, 0);
        SkyTaskManager.Get().UpdateSkyTaskUI(taskID);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        errcode = NetMsg.UnFormatByte();
        taskID = NetMsg.UnFormatInt();
        taskType = NetMsg.UnFormatByte();
        // The string sits between fixed-size fields, so the reading order must match the server
        // layout for count to be read correctly.
        strID = NetMsg.UnFormatString();
        count = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }	
}	// class RecvTaskProcessMsg
