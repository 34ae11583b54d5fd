/*
 * Builds request 236, which accepts a task. It writes the header, then the int taskID and then the
 * int npcID; Clone returns an empty instance.
 */
using UnityEngine;
using Games.GlobeDefine;

/// <玩家请求接取任务>
public class TaskNpcDiglogMsg : NetMsg
{
    public int     taskID;
    public int     npcID;
    public TaskNpcDiglogMsg()
        : base()
    {
        m_ID       = 236;
        m_MsgLen   = 0;
        m_Secret   = 789;

    }
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        this.FormatHead();
        NetMsg.FormatInt(taskID);
        NetMsg.FormatInt(npcID);
        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return new TaskNpcDiglogMsg();
    }

}
