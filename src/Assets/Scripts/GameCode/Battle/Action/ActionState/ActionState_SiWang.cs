/*
 * Action state for ACTION_TYPE_SiWang: entering calls DoSiWang, Excute forwards to OnSiWang, and
 * leaving clears the action; it sets no attacking flag. For OBJ_TYPE_ME it holds the static
 * GameInput.m_sbInputLock from entry until leave.
 */
using UnityEngine;

public class ActionState_SiWang : ObjActionState
{
    public ActionState_SiWang(MyObj Obj)
    {
        m_StateType = GMDP_ACTION_TYPE.ACTION_TYPE_SiWang;
        m_Obj = Obj;
    }

    public override void EnterState()
    {
        m_Obj.DoSiWang();
        if (m_Obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            GameInput.m_sbInputLock = true;
        }
    }

    public override void LeaveState()
    {
        m_Obj.ClearAction();
        if (m_Obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
        {
            GameInput.m_sbInputLock = false;
        }
    }

    public override void Excute()
    {
        m_Obj.OnSiWang();
    }
}
