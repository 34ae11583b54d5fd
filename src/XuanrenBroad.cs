/*
 * Lets the player drag between four role models placed in a row, each given a ModelSelectBroad
 * that moves it to the front or back. While the pointer is held, the first nonzero movement picks
 * the neighbouring model, and later movement pushes the current and next models toward or away
 * from the front. On release the next model becomes current only if it has passed the current one
 * in local z. SelectRole then records the choice with CreateRoleManager.
 */
using UnityEngine;

public class XuanrenBroad : MonoBehaviour {

    public ModelSelectBroad m_CurModel = null;
    private ModelSelectBroad m_NextModel = null;

    private int m_CurIndex = -1;
    private int m_NextIndex = -1;

    private GameObject m_FC;
    private GameObject m_FH;
    private GameObject m_MC;
    private GameObject m_MH;

    private GameObject m_Logo;

    private GameObject[] m_ModelList;

    private float m_LastMousePosX = 0f;
    private bool m_bEnableModel = false;

    private int m_Dir = 0;
    
    void Start()
    {
        // GameObject.Find returns only active objects, so all four models must be active when
        // Start runs; EnableModel(false) then hides them.
        m_FC = GameObject.Find("F000_C");
        m_FH = GameObject.Find("F000_H");
        m_MC = GameObject.Find("M000_C");
        m_MH = GameObject.Find("M000_H");

        m_FC.AddComponent("ModelSelectBroad");
        m_FH.AddComponent("ModelSelectBroad");
        m_MC.AddComponent("ModelSelectBroad");
        m_MH.AddComponent("ModelSelectBroad");
        m_ModelList = new GameObject[] { m_MC, m_FC, m_FH, m_MH };

        EnableModel(false);
    }

	// Update is called once per frame
	void Update () {
        if (m_bEnableModel)
        {
            if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
            {
                m_LastMousePosX = GameInput.Get().GetPosX();
            }
            else if (Input.GetMouseButton(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved))
            {
                // delta is the movement since the previous frame, because m_LastMousePosX is
                // refreshed at the end of every held frame. The press frame only records x, since
                // the press branch is tested first.
                float delta = GameInput.Get().GetPosX() - m_LastMousePosX;

                // The neighbour is chosen once per drag, on the first frame with nonzero movement,
                // and kept until release.
                if (m_NextIndex == -1)
                {
                    int nextIndex = GetNextIndex(delta);
                    if (nextIndex >= 0)
                    {
                        m_NextIndex = nextIndex;
                        m_NextModel = m_ModelList[m_NextIndex].GetComponent("ModelSelectBroad") as ModelSelectBroad;
                    }
                }
                else
                {
                    // Positive while the drag heads toward the next model. With current 1, next 0
                    // and delta +10 the result is 10: current goes back and next comes forward. A
                    // delta of −10 reverses this, and zero pauses both.
                    float dir = (m_CurIndex - m_NextIndex) * delta;
                    if (dir > 0f)
                    {
                        m_CurModel.GoBack();
                        m_NextModel.GoFront();

                        m_CurModel.SetDeltaX(delta);
                        m_NextModel.SetDeltaX(delta);
                    }
                    else if (dir < 0f)
                    {
                        m_CurModel.GoFront();
                        m_NextModel.GoBack();

                        m_CurModel.SetDeltaX(delta);
                        m_NextModel.SetDeltaX(delta);
                    }
                    else
                    {
                        m_CurModel.Pause();
                        m_NextModel.Pause();
                    }
                }

                m_LastMousePosX = GameInput.Get().GetPosX();
            }
            else if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
            {
                // A release commits only when IsReachTarget holds; otherwise both models return.
                // Either way the target is cleared for the next drag.
                if (m_NextModel != null)
                {
                    if (IsReachTarget())
                    {
                        m_CurModel.GoBack();
                        SelectRole(m_NextModel.gameObject);
                        m_CurIndex = m_NextIndex;                        
                    }
                    else
                    {
                        m_CurModel.GoFront();
                        m_NextModel.GoBack();
                    }
                }
                m_NextModel = null;
                m_NextIndex = -1;
            }
        }
	}

    /// <summary>
    /// A rightward (positive) drag picks the lower index and a leftward one the higher. Zero or out
    /// of range gives −1: current 3 dragged left gives 4, so −1; current −1 dragged left gives 0.
    /// </summary>
    private int GetNextIndex(float delta)
    {
        int nextIndex = m_CurIndex;
        if (delta > 0f)
        {
            nextIndex--;
        }
        else if (delta < 0f)
        {
            nextIndex++;
        }
        else
        {
            nextIndex = -1;
        }

        if (nextIndex >= 0 && nextIndex < m_ModelList.Length)
        {
            return nextIndex;
        }
        return -1;
    }

    public void SelectModel(int index)
    {
        // Indexes out of range, and the index already current, are ignored.
        if (index >= 0 && index < m_ModelList.Length && index != m_CurIndex)
        {
            if (m_CurModel != null)
            {
                m_CurModel.GoBack();
            }
            SelectRole(m_ModelList[index]);
            m_CurIndex = index;
        }
    }

    private void SelectRole(GameObject target)
    {
        if (m_Logo != null && m_Logo.active)
        {
            m_Logo.SetActiveRecursively(false);
        }

        target.SetActiveRecursively(true);
        m_CurModel = target.GetComponent("ModelSelectBroad") as ModelSelectBroad;
        if (m_CurModel != null)
        {
            m_CurModel.GoFront();
        }

        // The choice is keyed by object name. F-prefixed models pass 1 as the first argument and
        // M-prefixed ones 0; _C models pass 1 as the second and _H models 0.
        if (target.name == m_FC.name)
        {
            CreateRoleManager.Get().SetChoice(1, 1);
        }
        else if (target.name == m_FH.name)
        {
            CreateRoleManager.Get().SetChoice(1, 0);
        }
        else if (target.name == m_MH.name)
        {
            CreateRoleManager.Get().SetChoice(0, 0);
        }
        else if (target.name == m_MC.name)
        {
            CreateRoleManager.Get().SetChoice(0, 1);
        }
    }

    public void EnableModel(bool enable)
    {
        m_bEnableModel = enable;

        if (m_FC != null)
        {
            m_FC.SetActiveRecursively(enable);
        }
        if (m_FH != null)
        {
            m_FH.SetActiveRecursively(enable);
        }
        if (m_MC != null)
        {
            m_MC.SetActiveRecursively(enable);
        }
        if (m_MH != null)
        {
            m_MH.SetActiveRecursively(enable);
        }
        if (m_Logo != null)
        {
            m_Logo.SetActiveRecursively(!enable);
        }
        // Disabling sends the current model back and resets m_CurIndex, so a later SelectModel
        // call with any valid index goes through.
        if (!enable)
        {
            if (m_CurModel != null)
            {
                m_CurModel.GoBack();
            }
            m_CurIndex = -1;
        }
    }

    private bool IsReachTarget()
    {
        if (m_CurModel != null && m_NextModel != null)
        {
            // Reached once the next model's local z exceeds the current one's. The result is false
            // while either model is null.
            if (m_NextModel.transform.localPosition.z > m_CurModel.transform.localPosition.z)
            {
                return true;
            }
        }
        return false;
    }
}
