//招募技能
using UnityEngine;

public class ObjEffect_ZhaoMu : ObjEffect
{
    /// <summary>
    /// Effect resource name handed to the EEffect built in CreateEffect.
    /// </summary>
    string m_EffectName = "zhaomu_tx"; 

    /// <summary>
    /// Advances once per OnPaoBu call: CREATE_EFFECT runs once, DESTROY polls until the effect
    /// stops playing, and END is set just before Destroy and has no case of its own.
    /// </summary>
    private enum ESUB_STATE
    {
        CREATE_EFFECT,
        DESTROY,
        END
    }

    private ESUB_STATE m_SubState;

    public ObjEffect_ZhaoMu()
    {}
    /// <summary>
    /// Starts at once with the effect enabled. The parameterless constructor used by Clone leaves
    /// m_FireObj null and does not start.
    /// </summary>
    public ObjEffect_ZhaoMu(MyObj obj)
    {
        m_FireObj = obj;
        start(true);
    }

    #region override function
    public override void DoPaoBu()
    {}

    public override void OnPaoBu()
    {
        // A missing or dead owner ends the effect in any sub-state.
        if (m_FireObj == null || m_FireObj.IsDead())
        {
            Destroy();
            return;
        }
        switch(m_SubState)
        {
            case ESUB_STATE.CREATE_EFFECT:
                CreateEffect();
                m_SubState = ESUB_STATE.DESTROY;
                break;
            case ESUB_STATE.DESTROY:
                // A null effect means CreateEffect skipped creating it, so the object is destroyed
                // on the next call without waiting.
                if (m_Effect == null || m_Effect.IsPlaying() == 0)
                {
                    m_SubState = ESUB_STATE.END;
                    Destroy();
                }
                break;
        }
    }
    #endregion

    void CreateEffect()
    {
        if (!m_StartWithEffect)
        {
            return;
        }
        if (m_FireObj != null)
        {
            //创建招募技能效果
            m_Effect = new EEffect(m_EffectName, m_FireObj);
            m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
            m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.PLAYER;
            m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
            m_Effect.Init();
        }
    }

    public override ObjEffect Clone()
    {
        return new ObjEffect_ZhaoMu();
    }

    public bool start(bool withEffect)
    {
        // base.start runs before the owner check, so it has already run even when start returns
        // false and no PaoBu command is created.
        base.start(withEffect);
        if (m_FireObj == null || m_FireObj.IsDead())
        {
            return false;
        }
        new ObjActionCommond_PaoBu(this);
        m_SubState = ESUB_STATE.CREATE_EFFECT;
        return true;
    }
}
