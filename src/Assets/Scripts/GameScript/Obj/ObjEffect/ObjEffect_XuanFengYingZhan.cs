/// <summary>
/// Ties a skill's ground visual to one action of the owner. DoPaoBu switches the owner's state
/// machine to OBJ_STATE_XUAN_FENG_YING_ZHAN and sets m_bSkillMove. OnPaoBu creates a parented,
/// foot-level visual picked by gender. It ends the effect once the owner's current action is no
/// longer jc_wq_nq_xuan_feng_ying_zhan, or at once if the owner is null or dead.
/// </summary>
public class ObjEffect_XuanFengYingZhan : ObjEffect
{
    enum ESUB_STATE
    {
        CREATE_EFFECT,
        DESTROY,
        END
    }

    string[] m_EffectName = new string[2]{ "e_skill_mh_nq_xfyz_001_tx", "e_skill_fh_nq_xfyz_001_tx" };

    private ESUB_STATE m_SubState;

    public ObjEffect_XuanFengYingZhan()
    {
    }

    public ObjEffect_XuanFengYingZhan(MyObj obj)
    {
        m_FireObj = obj;

        m_SubState = ESUB_STATE.CREATE_EFFECT;
    }

    public override void DoPaoBu()
    {
        m_FireObj.m_StateMac.ChangeState((int)OBJ_ACTION.OBJ_STATE_XUAN_FENG_YING_ZHAN);
        m_bSkillMove = true;
    }

    public override void OnPaoBu()
    {
        if (m_FireObj == null || m_FireObj.IsDead())
        {
            Destroy();

            return;
        }


        if (m_SubState == ESUB_STATE.CREATE_EFFECT)
        {
            CreateEffect();

            m_SubState = ESUB_STATE.DESTROY;
        }
        else if (m_SubState == ESUB_STATE.DESTROY)
        {
            // The end is not timed: it follows the ObjMonster's m_CurrentAction and fires on the
            // first call after that action changes.
            if ((m_FireObj as ObjMonster).m_CurrentAction.m_ActionIDS != "jc_wq_nq_xuan_feng_ying_zhan")
            {

                m_SubState = ESUB_STATE.END;
                Destroy();
            }
        }
    }

    private void CreateEffect()
    { 
        if (!m_StartWithEffect)
            return;

        // Gender cast to int must be 0 or 1 to index the two names.
        m_Effect = new EEffect(m_EffectName[(int)m_FireObj.GetGender()], m_FireObj);
        m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
        m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
        m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
        m_Effect.Init();
    }

    public override ObjEffect Clone()
    {
        return new ObjEffect_XuanFengYingZhan();
    }

    public override bool start(bool withEffect)
    {
        base.start(withEffect);

        if (m_FireObj == null || m_FireObj.IsDead())
            return false;

        m_SubState = ESUB_STATE.CREATE_EFFECT;

        new ObjActionCommond_PaoBu(this);

        return true;
    }
}
