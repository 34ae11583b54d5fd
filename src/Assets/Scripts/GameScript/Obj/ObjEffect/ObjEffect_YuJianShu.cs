/// <summary>
/// Runs a targeted skill. start needs a live owner whose ObjMonster m_Target is set, and takes that
/// target. DoPaoBu turns the owner toward the target and queues an ObjActionCommand_YuJianShu.
/// OnPaoBu then places a ground visual at the feet, picked by gender, and ends the effect 2 seconds
/// later or when the owner is null or dead.
/// </summary>
public class ObjEffect_YuJianShu : ObjEffect
{
    enum ESUB_STATE
    {
        CREATE_EFFECT,
        DESTROY,
        END
    }

    string[] m_EffectName = new string[2]{ "e_skill_mc_nq_ghqz_001_tx", "e_skill_fc_nq_ghqz_001_tx" };

    private ESUB_STATE m_SubState;

    public ObjEffect_YuJianShu()
    {
    }

    public ObjEffect_YuJianShu(MyObj obj, MyObj targetObj)
    {
        m_FireObj = obj;
        m_TargetObj = targetObj;
    }

    public override void DoPaoBu()
    {
        m_FireObj.PointTo(m_TargetObj);
        new ObjActionCommand_YuJianShu(m_FireObj);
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

            // The 2-second wait begins here, when the visual is made, not when the skill started.
            m_Timer.Start();
        }
        else if (m_SubState == ESUB_STATE.DESTROY)
        {
            if (m_Timer.TimePass(2.0f))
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
        m_Effect.Init();
    }

    public override ObjEffect Clone()
    {
        return new ObjEffect_YuJianShu();
    }

    public override bool start(bool withEffect)
    {
        base.start(withEffect);

        if (m_FireObj == null || m_FireObj.IsDead())
            return false;

        if ((m_FireObj as ObjMonster).m_Target == null)
        {
            return false;
        }

        // Replaces any target passed to the constructor with the monster's current one.
        m_TargetObj = (m_FireObj as ObjMonster).m_Target;

        m_SubState = ESUB_STATE.CREATE_EFFECT;
        new ObjActionCommond_PaoBu(this);

        return true;
    }
}
