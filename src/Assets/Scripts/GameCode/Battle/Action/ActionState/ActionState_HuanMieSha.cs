/*
 * Action state for ACTION_TYPE_HuanMieSha: entering calls DoHuanMieSha and sets the skill-move and
 * attacking flags, Excute forwards to OnHuanMieSha, and leaving clears the action and unsets both
 * flags.
 */
using UnityEngine;

public class ActionState_HuanMieSha : ObjActionState
{
    public ActionState_HuanMieSha(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_HuanMieSha;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        //位移技能也要考虑锁状态的
        if (m_Obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            // For the local player the static GameInput lock stays held for the whole state and is
            // released only in LeaveState.
            GameInput.m_sbInputLock = true;
        }
        m_Obj.DoHuanMieSha();
        m_Obj.SetSkillMove(true);
        m_Obj.SetAttacking(true);
    }

    public override void LeaveState()
    {
        if (m_Obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            GameInput.m_sbInputLock = false;
        }
        m_Obj.ClearAction();
        m_Obj.SetSkillMove(false);
        m_Obj.SetAttacking(false);
    }

    public override void Excute()
    {
        m_Obj.OnHuanMieSha();
    }
}
