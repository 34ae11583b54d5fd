/*
 * Shows skill-name animations on panels built from one prefab. Awake prepares every prefab child
 * except "sprite" with a SkillNameAction and its label. Start registers the board with
 * SkillNameManager and creates the panel list, and Update plays every listed panel each frame.
 */
using UnityEngine;
using System.Collections;

public class SkillNameBroad : MonoBehaviour
{
    public GameObject m_Prefab;
    public ArrayList m_UsePanel;
    void Awake()
    {
        int count=m_Prefab.transform.GetChildCount();
        Transform temTran;
        int index;
        SkillNameAction tempAc;
        for (int i = 0; i < count; i++)
        {
            temTran = m_Prefab.transform.GetChild(i);
            if (temTran.name != "sprite")
            {
                // Each remaining child's name must parse as an integer index, or int.Parse throws
                // a FormatException.
                index = int.Parse(temTran.name);
                if (temTran.gameObject.GetComponent<SkillNameAction>() == null)
                {
                    tempAc = temTran.gameObject.AddComponent<SkillNameAction>();
                }
                else
                {
                    tempAc = temTran.gameObject.GetComponent<SkillNameAction>();
                }
                tempAc.m_Label = temTran.gameObject.GetComponent<UILabel>();
                // Every action starts at 22 by 22.
                tempAc.m_StartH = 22;
                tempAc.m_StartW = 22;
                tempAc.m_Index = index;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        SkillNameManager.Get().m_SkillNameBroad = this;
        GameUI.Get().m_GameList.Add(SkillNameManager.Get());
        SetFont();
        // m_UsePanel exists only from this point on. Update and GetPanelIndex both iterate it.
        m_UsePanel = new ArrayList();
        SkillNameManager.Get().Show(true);
    }


    public void ShowSkillNameAction(char[] nameString,int type,ObjMonster target)
    {

        SkillNameActionPanel panel=GetPanelIndex(type, target);
        panel.InitData(type, nameString, target);
    }

    private SkillNameActionPanel GetPanelIndex(int type,ObjMonster target)
    {
        // Prefers the panel already showing this target, then any panel not in use, and otherwise
        // creates a new panel from the prefab.
        foreach (SkillNameActionPanel panel in m_UsePanel)
        {
            if (panel.m_TargetMonster == target)
            {
                return panel;
            }
        }
        foreach (SkillNameActionPanel panel in m_UsePanel)
        {
            if (!panel.m_IsUsing)
            {
                return panel;
            }
        }
        SkillNameActionPanel tempP = new SkillNameActionPanel();
        tempP.Init(type, m_Prefab);
        return tempP;
    }

    void Update()
    {
        foreach (SkillNameActionPanel Panel in m_UsePanel)
        {
            Panel.Play();
        }
    }

    void SetFont()
    {
        // Applies the shared font and size 22 to every receiver below this object.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }
}
