/// <summary>
/// Plays a visual at the owner's feet, facing the player direction. The effect ends 5 seconds after
/// DoPaoBu starts m_Timer, or once the owner is null or dead. start checks the owner and hands the
/// effect to ObjActionCommond_PaoBu. OnPaoBu makes the visual on its first call.
/// </summary>
public class ObjEffect_ZhaoBing : ObjEffect
{
    enum ESUB_STATE
    {
        CREATE_EFFECT,
        DESTROY,
        END
    }

    string[] m_EffectName = new string[2]{ "e_nvzhanshizhaobing_tx", "e_nvfashizhaobing_tx" };

    private ESUB_STATE m_SubState;

    public ObjEffect_ZhaoBing()
    {
    }

    public ObjEffect_ZhaoBing(MyObj obj)
    {
        m_FireObj = obj;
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
            // The timer runs from DoPaoBu, so making the visual does not reset the 5 seconds.
            if (m_Timer.TimePass(5.0f))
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

        if (m_FireObj != null)
        {
            // The name is indexed by GetClass(), not by gender, so the class value must be 0 or 1.
            m_Effect = new EEffect(m_EffectName[m_FireObj.GetClass()], m_FireObj);
            m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
            m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.PLAYER;
            m_Effect.Init();
        }
    }

    public override void Destroy()
    { 
        base.Destroy();
    }

    public override ObjEffect Clone()
    {
        return new ObjEffect_ZhaoBing();
    }

    public override bool start(bool withEffect)
    {
        base.start(withEffect);

        if (m_FireObj == null || m_FireObj.IsDead())
            return false;

        // 让效果命令执行
        new ObjActionCommond_PaoBu(this);

        m_SubState = ESUB_STATE.CREATE_EFFECT;

        return true;
    }
}
