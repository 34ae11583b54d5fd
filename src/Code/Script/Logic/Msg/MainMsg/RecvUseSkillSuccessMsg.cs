/*
 * Plays a skill cast that the server confirmed. Execute looks up the caster, updates the skill
 * index when the caster is the player, stops for dead casters, resolves the target and passes
 * caster, target and skill ID to SkillManager.UseSkill. While either auto-battle mode is on, it
 * then clears the pending flag of the auto skill slot that matches the cast.
 */
using System;
using System.Net.Sockets;

//对象释放技能成功时会收到的消息
//如果是普通攻击，必定是第二个ObjID=0
public class RecvUseSkillSuccessMsg: NetMsg
{
    //Members define:
    public long m_GUID;
    public long m_TargetGUID;
    public int m_SkillID;

    public RecvUseSkillSuccessMsg()
    {
        m_ID = 755;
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
        return (new RecvUseSkillSuccessMsg());
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
	
		ObjMonster pMonster = ObjManager.Get().GetObjByGUID(m_GUID) as ObjMonster;
        if (pMonster == null)
            return;
        // The index is updated before the death check, so it advances even when the player is
        // dead.
        if (pMonster.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
            SkillManager.Get().UpdateSkillIndex(m_SkillID);
        if (pMonster.IsDead())
            return;
		
		ObjMonster targetMonster = null;
		
		// A target GUID of 0 means no target; the skill still plays with a null target.
		if (m_TargetGUID != 0) {
			targetMonster = ObjManager.Get().GetObjByGUID(m_TargetGUID) as ObjMonster;
            // For the local player, a cast aimed at anything other than the current target is
            // dropped before m_Target changes or the skill plays.
            if (pMonster.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME && pMonster.m_Target != targetMonster)
				return;
        }
		
		 // Other casters take the confirmed target as their m_Target; an unresolved target GUID
		 // leaves their current target in place.
		 if (targetMonster != null)
         {
            pMonster.m_Target = targetMonster;
          }
	

		
			SkillManager.Get().UseSkill(pMonster, targetMonster, m_SkillID);

            if (GuajiManager.Get().m_bGuaji || GuajiManager.Get().m_bTaskGuaji)
            {
                // Dividing by m_skillspellLengthx drops the low digits; for example, with a
                // divisor of 100, ID 1203 yields 12. Warrior and mage lists clear the same three
                // flags, and the first match wins.
                if (m_SkillID / SkillManager.Get().m_skillspellLengthx == GuajiManager.Get().WarriorSkills[0])
                {
                    GuajiManager.Get().m_bUseSKill1 = false;
                }
                else if (m_SkillID / SkillManager.Get().m_skillspellLengthx == GuajiManager.Get().WarriorSkills[1])
                {
                    GuajiManager.Get().m_bUseSKill2 = false;
                }
                else if (m_SkillID / SkillManager.Get().m_skillspellLengthx == GuajiManager.Get().WarriorSkills[2])
                {
                    GuajiManager.Get().m_bUseSKill3 = false;
                }
                else if (m_SkillID / SkillManager.Get().m_skillspellLengthx == GuajiManager.Get().MageSkills[0])
                {
                    GuajiManager.Get().m_bUseSKill1 = false;
                }
                else if (m_SkillID / SkillManager.Get().m_skillspellLengthx == GuajiManager.Get().MageSkills[1])
                {
                    GuajiManager.Get().m_bUseSKill2 = false;
                }
                else if (m_SkillID / SkillManager.Get().m_skillspellLengthx == GuajiManager.Get().MageSkills[2])
                {
                    GuajiManager.Get().m_bUseSKill3 = false;
                }
            }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_GUID = NetMsg.UnFormatInt64();
        m_TargetGUID = NetMsg.UnFormatInt64();
        m_SkillID = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
}	// class RecvUseSkillSuccessMsg
