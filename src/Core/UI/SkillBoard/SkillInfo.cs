/*
 * Base skill-board cell; subclasses override ChangeIcon, which does nothing here.
 */
using UnityEngine;

public class SkillInfo : MonoBehaviour 
{
    public SkillBroad m_skillBroad;//SKILLBROAD

    public SkillAttr m_skillAttr;
    public Vector2 m_skillPos;
    public UISprite m_iconSprite;
    public virtual void ChangeIcon()
    {
    }

}
