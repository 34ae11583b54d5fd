/*
 * Shows the name of a skill cast by a monster. Show(skillId, target) picks the name and a type
 * from the caster's NPC job and stores them with the target. It then restarts the board, so
 * ShowSkillNameAction plays again with the new name. The board resource is requested from EUI on
 * the first show only.
 */
using UnityEngine;

public class SkillNameManager : UIBase
{
    private static SkillNameManager m_Manager = null;
    public SkillNameBroad m_SkillNameBroad;
    char[] m_NameString; //技能名字
    ObjMonster m_Target; //大怪物state要一直播放

    /// <summary>
    /// Set to 1 for general casters and 0 for yuanjun casters, then passed to ShowSkillNameAction.
    /// </summary>
    int type;


    public static SkillNameManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new SkillNameManager();
            // Init runs at creation here, so m_SrcName is set before the first load request.
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "SkillNameManager";
        m_SrcName = "SkillNameBroad";
    }

    public void Show(int skillId, ObjMonster target)
    {
        string destName;
        if (target.GetNPCType() == ObjMonster.MONSTER_JOB_GENERAL)
        {
            // General casters skip ids starting with 8 or 9. The null test only catches id 0,
            // because the table read without normalisation returns null for no other id.
            if (skillId.ToString().StartsWith("8") || skillId.ToString().StartsWith("9") || 
                SkillManager.Get().ReadFromSkillTable(skillId, false) == null)
            {
                return;
            }
            destName = SkillManager.Get().ReadFromSkillTable(skillId, false).m_skillname;
            m_NameString = destName.ToCharArray();
            type = 1;
        }
        else if (target.GetNPCType() == ObjMonster.MONSTER_JOB_YUANJUN)
        {
            // Yuanjun casters need the skill in the player's learned list, and ALWAYS_SKILL skills
            // are skipped.
            if (SkillManager.Get().GetSkillByID(skillId) == null ||
                SkillManager.Get().GetSkillByID(skillId).m_skillType == (int)SKILL_TYPE.ALWAYS_SKILL)
            {
                return;
            }
            destName = SkillManager.Get().GetSkillByID(skillId).m_skillname;
            m_NameString = destName.ToCharArray();
            type = 0;
        }
        // Callers with other NPC jobs reach this line too and show the name and type left by the
        // previous call.
        m_Target = target;
        Show();
    }

    public override void Show()
    {
        // Hides an open board first so the name action starts over.
        if (m_SkillNameBroad != null)
        {
            if (m_SkillNameBroad.gameObject.active)
            {
                Show(false);
            }
        }
        Show(true);
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_SkillNameBroad != null)
        {
            m_SkillNameBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_SkillNameBroad.ShowSkillNameAction(m_NameString, type, m_Target);
            }
        }
    }
 }
