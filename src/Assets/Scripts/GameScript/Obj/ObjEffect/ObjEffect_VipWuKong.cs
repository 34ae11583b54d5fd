/// <summary>
/// Plays a visual at the owner's feet with a foot offset. It clears the public isPlaying flag once
/// 2 seconds have passed on m_Timer. start starts m_Timer and hands the effect to
/// ObjActionCommond_PaoBu, and DoPaoBu starts the timer again. OnPaoBu creates the visual on its
/// first call and then waits.
/// </summary>
public class ObjEffect_VipWuKong : ObjEffect
{
    enum ESUB_STATE
    {
        CREATE_EFFECT,
        DESTROY,
        END
    }

    string m_EffectName = "vip_wukong_tx";
    /// <summary>
    /// Set to false only on the timed end; the early exit for a null or dead owner destroys the
    /// effect without clearing it.
    /// </summary>
    public bool isPlaying = true;

    private ESUB_STATE m_SubState;

    public ObjEffect_VipWuKong()
    {
    }

    public ObjEffect_VipWuKong(MyObj obj)
    {
        m_FireObj = obj;
        m_SubState = ESUB_STATE.CREATE_EFFECT;
    }

    public override void DoPaoBu()
    {
        m_Timer.Start();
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
            if (m_Timer.TimePass(2.0f))
            {
                m_SubState = ESUB_STATE.END;
                isPlaying = false;
                Destroy();

            }
        }
    }

    private void CreateEffect()
    {
        // With no visual, the 2-second wait still runs and still clears isPlaying.
        if (!m_StartWithEffect)
            return;

        m_Effect = new EEffect(m_EffectName, m_FireObj);
        m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT_OFFSET;
        m_Effect.Init();

    }

    public override ObjEffect Clone()
    {
        return new ObjEffect_VipWuKong();
    }

    public override bool start(bool withEffect)
    {
        base.start(withEffect);

        if (m_FireObj == null || m_FireObj.IsDead())
            return false;

        m_SubState = ESUB_STATE.CREATE_EFFECT;
        m_Timer.Start();
        new ObjActionCommond_PaoBu(this);

        return true;
    }
}
