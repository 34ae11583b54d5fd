/*
 * Restores one existing task from the server's record. UnFomatMsg reads fifteen ints, a quality
 * byte and a short accept level. Execute turns the task ID into a table name, loads the static
 * task definition for that quality, overwrites its progress counters with the received values, and
 * adds it to the task window and tracker. Loop and sky task states are rechecked whether or not
 * the table lookup found the task.
 */
using System;
using System.Net.Sockets;

public class RecvTaskMainMsg: NetMsg
{
    int     i4TaskID;	        
    int     i4TaskType;			// 0-主线,1-支线,2-日常,3-帮会...
    int     i4TaskSubType;		// 子类型
    int     i4TaskStep;			// 步骤	
    int     i4TaskState;      	// 任务状态
    int     i4TaskGainItem1; 	// 收集物品
    int     i4TaskGainItem2;
    int     i4TaskGainItem3;
    int     i4TaskUseItem;    	// 使用物品
    int     i4TaskMonster1;		// 杀怪数量
    int     i4TaskMonster2;
    int     i4TaskMonster3;
    int     i4TaskMonster4;
    int     i4TaskSkillUse;		// 使用技能
    int     i4TaskTalkNpc;		// 二级任务要求与NPC对话状态
    byte    i1TaskQuality;		// 任务品质
    /// <summary>
    /// This field is read from the payload as a 16-bit short.
    /// </summary>
    short   i1AcceptLevel;		// 玩家等级小于几时可以接此任务

    public RecvTaskMainMsg()
    {
        m_ID = 377;
        m_MsgLen = 0;
        m_Secret = 567;
    }

    //Methods:
    public override byte[] FomatMsg()
    {
        return null;
    }

    public override NetMsg Clone()
    {
        return (new RecvTaskMainMsg());
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);		
		string taskName;
		// The table key is the task ID formatted by ParseInttoString to the length
		// TableNameLength.
		taskName = WindowTaskManager.ParseInttoString(i4TaskID, (int)WindowTaskManager.TableLenthStatic.TableNameLength);
		
        TaskStruct tmpTask = WindowTaskManager.Get().ReadFromTaskTable(taskName,i1TaskQuality);
        // A null result means no table entry, so nothing is added; the rechecks below still run.
        if (tmpTask != null)
        {
			tmpTask.taskID = i4TaskID;
			tmpTask.taskType = i4TaskType;
			tmpTask.taskState = i4TaskState;
			tmpTask.m_curItem1Count = i4TaskGainItem1;
			tmpTask.m_curItem2Count = i4TaskGainItem2;
			tmpTask.m_curItem3Count = i4TaskGainItem3;
			tmpTask.m_curItemUseState = i4TaskUseItem;          
			tmpTask.m_curSkillUseState = i4TaskSkillUse;
            tmpTask.m_NPCTalk1State = i4TaskTalkNpc;
			tmpTask.m_curMonster1Count = i4TaskMonster1;
			tmpTask.m_curMonster2Count = i4TaskMonster2;
			tmpTask.m_curMonster3Count = i4TaskMonster3;
			tmpTask.m_curMonster4Count = i4TaskMonster4;
			tmpTask.taskQuality = i1TaskQuality;
            tmpTask.acceptLevel = i1AcceptLevel;
            // For sky tasks, quality is taken from the hundreds digit of the ID: 30245 % 1000 is
            // 245, and 245 / 100 is 2.
            if (tmpTask.taskType == (int)WindowTaskManager.TASKTYPE.TT_YIJIE_SKY)
                tmpTask.taskQuality = (tmpTask.taskID %1000)/ 100;
           
            WindowTaskManager.Get().AddOldTask(tmpTask);
            
            ZhuizongManager.Get().AddYijieZZ(tmpTask.taskID);
           
        }
        LoopTaskManager.Get().CheckLoopTaskState();
        SkyTaskManager.Get().CheckSkyTaskState();
      
        
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        
        // Read order must match the server layout; subtype and step are read so that the following
        // fields stay aligned.
        i4TaskID = NetMsg.UnFormatInt();
        i4TaskType = NetMsg.UnFormatInt();
        i4TaskSubType = NetMsg.UnFormatInt();
        i4TaskStep = NetMsg.UnFormatInt();
        i4TaskState = NetMsg.UnFormatInt();
        i4TaskGainItem1 = NetMsg.UnFormatInt();
        i4TaskGainItem2 = NetMsg.UnFormatInt();
        i4TaskGainItem3 = NetMsg.UnFormatInt();
        i4TaskUseItem = NetMsg.UnFormatInt();
        i4TaskMonster1 = NetMsg.UnFormatInt();
        i4TaskMonster2 = NetMsg.UnFormatInt();
        i4TaskMonster3 = NetMsg.UnFormatInt();
        i4TaskMonster4 = NetMsg.UnFormatInt();
        i4TaskSkillUse = NetMsg.UnFormatInt();
        i4TaskTalkNpc = NetMsg.UnFormatInt();
        i1TaskQuality = NetMsg.UnFormatByte();
		i1AcceptLevel = NetMsg.UnFormatShort();
        NetMsg.EndUnFormat();
    }
}	// class RecvTaskMainMsg
