using UnityEngine;

// The states of an object's AI machine (m_AIMac), registered under OBJ_AI_STATE; the AICommond_* classes change
// to them by number (0 idle, 1 attack, 2 ride up, 3 ride down).
public class ObjAIState : StateBase
{
    public ObjMonster m_Obj = null;
}

public class AIState_Idle : ObjAIState
{
    public AIState_Idle(ObjMonster Obj)
    {
        m_StateType = (int)OBJ_AI_STATE.STATE_IDLE;
        m_Obj = Obj;
    }
}

// Walking a path (ObjMe.FindPathTo); idle again once the way points are used up.
public class AIState_Move : ObjAIState
{
    public AIState_Move(ObjMonster Obj)
    {
        m_StateType = (int)OBJ_AI_STATE.STATE_MOVE;
        m_Obj = Obj;
    }

    public override void Excute()
    {
        if (m_Obj.m_WayPointList.Count == 0)
        {
            m_Obj.m_AIMac.ChangeState(OBJ_AI_STATE.STATE_IDLE);
        }
    }
}

// Goes within m_ReachTargetDist of m_Target, faces it and, for the player, plays the combo attack once its skills
// (311) are in and in range.
public class AIState_Attack : ObjAIState
{
    float m_Slack = 0.5f;       // how far the target may step away before it is followed again
    float m_NextTry = 0f;       // a combo skill sent waits its GCD before the next try, as GuajiManager.setwait does

    public AIState_Attack(ObjMonster Obj)
    {
        m_StateType = (int)OBJ_AI_STATE.STATE_ATTACK;
        m_Obj = Obj;
    }

    public override void Excute()
    {
        MyObj target = m_Obj.m_Target;
        if (target == null || target.IsDead() || m_Obj.IsDead())
        {
            m_Obj.m_AIMac.ChangeState(OBJ_AI_STATE.STATE_IDLE);
            return;
        }
        Vector3 dir = target.GetPosition() - m_Obj.GetPosition();
        dir.y = 0;
        if (dir.magnitude > m_Obj.m_ReachTargetDist + m_Slack)
        {
            if (m_Obj.m_WayPointList.Count == 0 || Vector3.Distance(m_Obj.m_GPos, target.GetPosition()) > m_Slack)
            {
                m_Obj.MoveTo(target.GetPosition());
            }
            return;
        }
        if (m_Obj.m_WayPointList.Count > 0)
        {
            return;
        }
        m_Obj.PointTo(target);
        if (m_Obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME && Time.time >= m_NextTry && SkillManager.Get().isInRange(dir.magnitude))
        {
            SkillManager skill = SkillManager.Get();
            bool sent = skill.m_currentComboSkillMsgSend;
            skill.useComboSkill();
            // the server's refusal (315) frees the combo at once: the skill goes again after its GCD, not each frame
            if (!sent && skill.m_currentComboSkillMsgSend)
            {
                m_NextTry = Time.time + skill.GetSkillBySpell(skill.m_LastBookSkillForGuaji).m_TrigGCDTime;
            }
        }
    }
}

// Mounting: the model rides m_Height above the ground (EDrawObj.PlaceOnGround) from here on.
public class AIState_RideUp : ObjAIState
{
    public static float m_Height = 1f;

    public AIState_RideUp(ObjMonster Obj)
    {
        m_StateType = (int)OBJ_AI_STATE.STATE_RIDEUP;
        m_Obj = Obj;
    }

    public override void Excute()
    {
        m_Obj.m_AIMac.ChangeState(OBJ_AI_STATE.STATE_RIDE);
    }
}

public class AIState_RideDown : ObjAIState
{
    public AIState_RideDown(ObjMonster Obj)
    {
        m_StateType = (int)OBJ_AI_STATE.STATE_RIDEDOWN;
        m_Obj = Obj;
    }

    public override void Excute()
    {
        m_Obj.m_AIMac.ChangeState(OBJ_AI_STATE.STATE_IDLE);
    }
}

public class AIState_Ride : ObjAIState
{
    public AIState_Ride(ObjMonster Obj)
    {
        m_StateType = (int)OBJ_AI_STATE.STATE_RIDE;
        m_Obj = Obj;
    }
}

// Dead (RecvSPCDieMsg): nothing is done until OnRelive.
public class AIState_SiWang : ObjAIState
{
    public AIState_SiWang(ObjMonster Obj)
    {
        m_StateType = (int)OBJ_AI_STATE.STATE_SIWANG;
        m_Obj = Obj;
    }
}
