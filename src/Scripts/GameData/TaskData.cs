/*
 * Holds one task's static definition and its live progress in a single mutable object, plus a
 * small record for exploration areas. TaskStruct's fields form two groups: configuration (text,
 * prizes, map positions, four monster slots, three item slots, one NPC talk, one item use) and
 * progress counters and state flags. SetState copies only part of the progress group from another
 * instance, so a task's configuration stays untouched when its progress is refreshed.
 */
using UnityEngine;

public class TaskStruct
{
    public int taskID;
    public int subTaskType;
    public int taskType;
    public string taskName;
    public string taskDiscribe;
    public string taskGoal;
    public int goldPrize;
    public int pointPrize;
    public int expPrize;
    public int binghunPrize;
    public int profPrizeID;
    public int profPrizeCount;
    public int itemPrizeID;
    public int itemPrizeCount;
    public int skillPrizeID;
    public int taskQuality;
    public short acceptLevel;
    
    public int mapID;
    public float mapposx1;
    public float mapposy1;
    public float maprange1;
    public float mapposx2;
    public float mapposy2;
    public float maprange2;
    
    public int m_MonsterID1;
    public int m_Monster1Count;
    public float m_Monster1posx;
    public float m_Monster1posy;
    public int mapID1;
    
    public int m_MonsterID2;
    public int m_Monster2Count;
    public float m_Monster2posx;
    public float m_Monster2posy;
    public int mapID2;
    
    public int m_MonsterID3;
    public int m_Monster3Count;
    public float m_Monster3posx;
    public float m_Monster3posy;
    public int mapID3;
    
    public int m_MonsterID4;
    public int m_Monster4Count;
    public float m_Monster4posx;
    public float m_Monster4posy;
    public int mapID4;
    
    public int m_Item1Id;
    public int m_Item1Count;
    public float m_Item1posx;
    public float m_Item1posy;
    
    public int m_Item2Id;
    public int m_Item2Count;
    public float m_Item2posx;
    public float m_Item2posy;
    
    public int m_Item3Id;
    public int m_Item3Count;
    public float m_Item3posx;
    public float m_Item3posy;
    
    public int m_TalkNpcId1;
    public int m_TalkScriptId1;
    public float m_NPCposx1;
    public float m_NPCposy1;
    
    public int m_UseItemID;
    public int m_UseItemCount;
    
    /// <summary>
    /// Progress fields start here; the fields above are definition data that SetState does not
    /// touch, apart from taskQuality.
    /// </summary>
    public int taskState;
    
    public int m_curItem1Count;
    public int m_curItem2Count;
    public int m_curItem3Count;
    public int m_curItemUseState;
    
    public int m_curMonster1Count;
    public int m_curMonster2Count;
    public int m_curMonster3Count;
    public int m_curMonster4Count;
    
    public int m_curSkillUseState;
    
    public int m_NPCTalk1State;
    
    /// <summary>
    /// SetState does not copy the area, pass and delivery flags, so they keep whatever value this
    /// instance already had.
    /// </summary>
    public int m_AreaState1;
    public int m_AreaState2;
    public int m_PassState1;
    public int m_PassState2;
    public int m_PassState3;
    public int m_PassState4;
    
    public int m_DeliveryState;
    
    public bool m_isread = false;
    
    /// <summary>
    /// Copies progress from ts into this instance field by field; ts must not be null, or the first
    /// read throws NullReferenceException.
    /// </summary>
    public void SetState(TaskStruct ts)
    {
        taskState = ts.taskState;
        // Quality is the one definition field copied, so a quality value carried on ts replaces
        // this task's own.
        taskQuality = ts.taskQuality;
        m_curItem1Count = ts.m_curItem1Count;
        m_curItem2Count = ts.m_curItem2Count;
        m_curItem3Count = ts.m_curItem3Count;
        m_curItemUseState = ts.m_curItemUseState;
        m_curSkillUseState = ts.m_curSkillUseState;
        m_NPCTalk1State = ts.m_NPCTalk1State;
        
        m_curMonster1Count = ts.m_curMonster1Count;
        m_curMonster2Count = ts.m_curMonster2Count;
        m_curMonster3Count = ts.m_curMonster3Count;
        m_curMonster4Count = ts.m_curMonster4Count;

        // Set on every call, whatever ts.m_isread holds, so the flag is false only until the first
        // SetState.
        m_isread = true;
    }
}

public class ExploreTask
{
    public int m_TaskID;
    public int m_AreaIndex;
    /// <summary>
    /// Centre point of the exploration area, used together with m_AreaRange and m_MapID.
    /// </summary>
    public Vector3 m_AreaCenter;
    public float m_AreaRange;
    public int m_MapID;
}
