/*
 * Builds request 789, which writes the header and then taskID and areaindex as two ints in that
 * order.
 */
using UnityEngine;
using Games.GlobeDefine;

/// <客户端发送进入任务指定的区域 789>
public class TaskEnterAreaMsg : NetMsg
{
    public int  taskID;
    public int  areaindex;
    public TaskEnterAreaMsg()
        : base()
    {
        m_ID       = 789;
        m_MsgLen   = 0;
        m_Secret   = 789;
    }
    //--------------------------------------------client
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatInt(taskID);
        NetMsg.FormatInt(areaindex);
        return NetMsg.EndFormat();
    }
    public override NetMsg Clone()
    {
        return new TaskEnterAreaMsg();
    }
}
