/// <summary>
/// Runs a skill whose visual follows the owner. DoPaoBu queues an ObjActionCommand_TianRenHeYi for
/// the owner. OnPaoBu places a ground visual at its feet, parented to it, and ends the effect 7
/// seconds later or as soon as the owner is null or dead. start rejects a missing or dead owner and
/// takes the monster's current m_Target.
/// </summary>
public class ObjEffect_TianRenHeYi : ObjEffect
{
    enum ESUB_STATE
    {
        CREATE_EFFECT,
        DESTROY,
        END
    }

    string[] m_EffectName = new string[2]{ "e_skill_mc_nq_dhzs_001_tx", "e_skill_fc_nq_dhzs_001_tx" };

    private ESUB_STATE m_SubState;

    public ObjEffect_TianRenHeYi()
    {
    }

    public ObjEffect_TianRenHeYi(MyObj obj)
    {
        m_FireObj = obj;
    }

    public override void DoPaoBu()
    {
        // 将动作的序列插入这个效果中
        new ObjActionCommand_TianRenHeYi(m_FireObj);
    }

    public override void OnPaoBu()
    {
        if (m_FireObj == null || m_FireObj.IsDead())
        {
            Destroy();

            return;
        }


        // The first call creates the visual and starts m_Timer. State and timer advance even when
        // m_StartWithEffect suppresses the visual, so the 7-second end holds either way.
        if (m_SubState == ESUB_STATE.CREATE_EFFECT)
        {
            CreateEffect();

            m_SubState = ESUB_STATE.DESTROY;

            m_Timer.Start();
        }
        else if (m_SubState == ESUB_STATE.DESTROY)
        {
            if (m_Timer.TimePass(7.0f))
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

        // GetGender cast to int indexes a two-entry array, so it must be 0 or 1.
        m_Effect = new EEffect(m_EffectName[(int)m_FireObj.GetGender()], m_FireObj);
        m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
        m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
        m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
        m_Effect.Init();
    }

    public override ObjEffect Clone()
    {
        return new ObjEffect_TianRenHeYi();
    }

    public override bool start(bool withEffect)
    {
        base.start(withEffect);

        if (m_FireObj == null || m_FireObj.IsDead())
            return false;
        m_TargetObj = (m_FireObj as ObjMonster).m_Target;

        
        new ObjActionCommond_PaoBu(this);

        m_SubState = ESUB_STATE.CREATE_EFFECT;

        return true;
    }
}
