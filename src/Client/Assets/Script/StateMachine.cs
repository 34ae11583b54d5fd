using System.Collections.Generic;

// One state of a StateMachine: game states (GameState_*), an object's action states (ActionState_*) and AI states.
public class StateBase
{
    public int m_StateType;     // id the state is registered and changed to under

    public int GetState()
    {
        return m_StateType;
    }

    // 进入状态
    public virtual void EnterState()
    {
    }

    // 状态操作, once a tick while current
    public virtual void Excute()
    {
    }

    // 离开状态
    public virtual void LeaveState()
    {
    }
}

public class StateMachine
{
    public Dictionary<int, StateBase> m_StateList = new Dictionary<int, StateBase>();
    public StateBase m_CurrentState = null;

    public void RegState(StateBase state)
    {
        m_StateList[state.m_StateType] = state;
    }

    // Changing to the current state does nothing (GameState_Run asks for itself every tick); an id that was never
    // registered leaves the machine where it is. ClearCurrentState first to enter the same state again.
    public void ChangeState(int stateType)
    {
        StateBase next;
        if (!m_StateList.TryGetValue(stateType, out next))
        {
            return;
        }
        if (next == m_CurrentState)
        {
            return;
        }
        if (m_CurrentState != null)
        {
            m_CurrentState.LeaveState();
        }
        m_CurrentState = next;
        next.EnterState();
    }

    public void ChangeState(OBJ_AI_STATE stateType)
    {
        ChangeState((int)stateType);
    }

    public void ChangeState(OBJ_ACTION stateType)
    {
        ChangeState((int)stateType);
    }

    public void ClearCurrentState()
    {
        if (m_CurrentState != null)
        {
            m_CurrentState.LeaveState();
        }
        m_CurrentState = null;
    }

    public void Run()
    {
        if (m_CurrentState != null)
        {
            m_CurrentState.Excute();
        }
    }
}
