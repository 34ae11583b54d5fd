/*
 * Builds request 421, which hands in a task for its reward. It writes the header and then the int
 * taskID; Clone returns a blank instance.
 */
using UnityEngine;
using Games.GlobeDefine;


/// <玩家请求交任务得奖励>
public class TaskGetPriseMsg : NetMsg
{
    public int  taskID;
    public TaskGetPriseMsg()
        : base()
    {
        m_ID       = 421;
        m_MsgLen   = 0;
        m_Secret   = 789;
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
        return new TaskGetPriseMsg();
    }

}
