/*
 * Plays a hit effect for a caster's active skill. start reads the caster's target as an
 * ObjMonster, creates an ObjActionCommond_PaoBu, and sets the first step, and DoPaoBu issues
 * ObjActionCommand_CangLeiPo. On the first OnPaoBu call, the hit effect is spawned at the target's
 * feet and m_Timer starts; after a 2.0 timer check, everything is destroyed. Only the caster is
 * checked on each call; the target is not.
 */
using UnityEngine;

public class ObjEffect_CangLeiPo : ObjEffect
{
    
    enum ESUB_STATE
    {
        CREATE_EFFECT = 0,
        CREATE_HIT_EFFECT,
        DESTROY, 
        END,
    }

    ESUB_STATE m_SubState;

    EEffect m_HitEffect;
    
    /// <summary>
    /// This array and the hit array are indexed by the caster's gender as an int, which must be 0
    /// or 1.
    /// </summary>
    string[] m_EffectName = new string[]
    {
        "e_skill_fc_nq_hfhy_001_tx",
        "e_skill_fc_nq_hfhy_001_tx",
    };
    
    string[] m_HitEffectName = new string[]
    {
        "e_skill_fc_nq_hfhy_001_tx",
        "e_skill_fc_nq_hfhy_001_tx",
    };

    public ObjEffect_CangLeiPo() 
    {
        
    }
    
    //使用主动技能
    public  ObjEffect_CangLeiPo(MyObj obj) 
    {
        // Only the caster is stored; the target is read in start.
        m_FireObj = obj;
    }

    
    public override void DoPaoBu()
    {
        new ObjActionCommand_CangLeiPo(m_FireObj);

    }

    //播放
    public override void OnPaoBu()
    {
        if (m_FireObj == null || m_FireObj.IsDead())
        {
            Destroy();
            return;
        }

        if (m_SubState == ESUB_STATE.CREATE_EFFECT)
        {
            // The timer starts here, not in DoPaoBu, so the 2.0 wait is measured from the hit
            // effect's creation.
            CreateHitEffect();
            m_SubState = ESUB_STATE.DESTROY;
            m_Timer.Start();
            
        }
        else if (m_SubState == ESUB_STATE.CREATE_HIT_EFFECT)
        {
            //命中时播放一次
            
            CreateHitEffect();
            m_SubState = ESUB_STATE.DESTROY;
        }
        else if (m_SubState == ESUB_STATE.DESTROY)
        {
            // After this, the instance is gone; END is not handled.
            if (m_Timer.TimePass(2.0f))
            {
                m_SubState = ESUB_STATE.END;
                Destroy();
            }
        }

    }

    //创建特效
    void CreateEffect()
    {
        if (!m_StartWithEffect)
        {
            return;
        }
        m_Effect = new EEffect(m_EffectName[(int)m_FireObj.GetGender()], m_FireObj);
        m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
        m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
        m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
        
        m_Effect.Init();
    }

    //创建击打特效
    void CreateHitEffect()
    {
        if (!m_StartWithEffect)
        {
            return;
        }
        // Placed at the target's feet with no parent attach set.
        m_HitEffect = new EEffect(m_HitEffectName[(int)m_FireObj.GetGender()], m_TargetObj);
        m_HitEffect.m_PosType = EFFECT_POS_TYPE.FOOT;
        m_HitEffect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
        m_HitEffect.Init();
        
    }

    //删除
    public override void Destroy()
    {
        //销毁效果
        if (m_HitEffect != null)
        {
            // Cleared after destroying so a repeat call skips it, then base.Destroy runs.
            m_HitEffect.Destroy();
            m_HitEffect = null;
        }
        base.Destroy();
    }

    //克隆
    public override ObjEffect Clone()
    {
        // Blank instance; caster and state are not copied.
        ObjEffect_CangLeiPo effect = new ObjEffect_CangLeiPo();
        return effect;
    }
    public override bool start(bool withEffect)
    {
        base.start(withEffect);
        if (m_FireObj == null || m_FireObj.IsDead())
        {
            return false;
        }


        ObjMonster player = m_FireObj as ObjMonster;
        // Unlike the other effects, start does not fail when the target is null; it stores
        // whatever m_Target holds.
        m_TargetObj = player.m_Target;

        new ObjActionCommond_PaoBu(this);
        m_SubState = ESUB_STATE.CREATE_EFFECT;

        return true;
    }

    
}
