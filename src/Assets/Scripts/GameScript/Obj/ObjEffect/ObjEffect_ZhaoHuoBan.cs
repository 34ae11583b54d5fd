/// <summary>
/// Plays one of four visuals at the owner's feet, picked by a type given to start. The effect ends
/// 5 seconds after DoPaoBu starts m_Timer, or once the owner is null or dead. It is launched
/// through start(bool, int), an overload rather than an override. That overload stores the type,
/// calls the base start and hands the effect to ObjActionCommond_PaoBu.
/// </summary>
public class ObjEffect_ZhaoHuoBan : ObjEffect
{
    enum ESUB_STATE
    {
        CREATE_EFFECT,
        DESTROY,
        END
    }

    /// <summary>
    /// CreateEffect reads this as type - 1, so it must be 1 to 4. It stays 0 if the two-argument
    /// start is never called.
    /// </summary>
    int type;

    string[] m_EffectNames = new string[4] { "e_zhaochu_zise_tx", "e_zhaochu_lvse_tx", "e_zhaochu_lanse_tx", "e_zhaochu_huangse_tx" };

    private ESUB_STATE m_SubState;

    public ObjEffect_ZhaoHuoBan()
    {
    }

    public ObjEffect_ZhaoHuoBan(MyObj obj)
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
            m_Effect = new EEffect(m_EffectNames[type - 1], m_FireObj);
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
        return new ObjEffect_ZhaoHuoBan();
    }

    public bool start(bool withEffect, int type)
    {
        // The argument is stored before the branches below: type 1 selects the first name and 4
        // the last.
        this.type = type;
        if (type == 1)
        {
            type = 3;
        }
        else if (type == 2)
        {
            type = 1;
        }
        else if (type == 3)
        {
            type = 2;
        }
        else if (type == 4)
        {
            type = 0;
        }
        else
        {
            type = 3;
        }
        base.start(withEffect);

        if (m_FireObj == null || m_FireObj.IsDead())
            return false;

        // 让效果命令执行
        new ObjActionCommond_PaoBu(this);

        m_SubState = ESUB_STATE.CREATE_EFFECT;

        return true;
    }
}
