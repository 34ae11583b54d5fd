/*
 * Plays an instant strike on the monster caster's target with no projectile. start takes the
 * target and creates an ObjActionCommond_PaoBu, and DoPaoBu issues ObjActionCommand_Combo3 and
 * starts m_Timer. The first OnPaoBu call turns the caster, then spawns the cast effect at its feet
 * and the hit effect at the target's feet. Once a 3.0 timer check passes, everything is destroyed;
 * a dead caster or a missing target draw object ends the effect earlier.
 */
using UnityEngine;

public class ObjEffect_233 : ObjEffect
{
    
    /// <summary>
    /// No fly steps: the sequence goes straight from spawning to the timed teardown.
    /// </summary>
    enum ESUB_STATE
    {
        CREATE_EFFECT = 0,
        DESTROY,//销毁
        END,//结束
    }

    ESUB_STATE m_SubState;

    EEffect m_HitEffect;


    /// <summary>
    /// This array and the next are indexed by the caster's gender cast to int, which must be 0 or
    /// 1. Both entries are the same.
    /// </summary>
    string[] m_EffectName = new string[]
    {
        "e_skill_fc_lj_033_tx",
        "e_skill_fc_lj_033_tx",
    };
    
    string[] m_HitEffectName = new string[]
    {
        "e_skill_fc_lj_hit_033_tx",
        "e_skill_fc_lj_hit_033_tx",
    };

    
    public ObjEffect_233() 
    {

    }
    /// <summary>
    /// The target passed here is overwritten in start by the monster's m_Target.
    /// </summary>
    public  ObjEffect_233(MyObj obj,MyObj targetObj) 
    {
        m_FireObj = obj;
        m_TargetObj = targetObj;
    }

    public override void DoPaoBu()
    {
        new ObjActionCommand_Combo3(m_FireObj);
        m_Timer.Start();
    }

    //播放
    public override void OnPaoBu()
    {
        if (m_FireObj == null || m_FireObj.IsDead())
        {
            Destroy();
            return;
        }
        if (m_TargetObj == null || m_TargetObj.m_DrawObj == null)
        {
            Destroy();
            return;
        }

        if (m_SubState == ESUB_STATE.CREATE_EFFECT)
        {
            // Cast and hit effects are created on the same call, so the hit shows at once.
            m_FireObj.PointTo(m_TargetObj);
            CreateEffect();
            CreateHitEffect();
            m_SubState = ESUB_STATE.DESTROY;
        }
        else if (m_SubState == ESUB_STATE.DESTROY)
        {
            // A single wait covers the whole effect lifetime.
            if (m_Timer.TimePass(3.0f))
            {
                m_SubState = ESUB_STATE.END;
                Destroy();
            }
        }

    }


    //删除
    public override void Destroy()
    {
        //销毁效果
        if (m_HitEffect != null)
        {
            // Cleared after destruction so a second Destroy skips it. base.Destroy runs after.
            m_HitEffect.Destroy();
            m_HitEffect = null;
        }

        base.Destroy();
    }
    //创建特效
    void CreateEffect()
    {
        if (!m_StartWithEffect)
        {
            return;
        }
        // Stored in the inherited m_Effect at the caster's feet, flat on the ground, with no
        // parent attach set.
        m_Effect = new EEffect(m_EffectName[(int)m_FireObj.GetGender()], m_FireObj);
        m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
        m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;

        m_Effect.Init();
    }

    //创建击打特效
    void CreateHitEffect()
    {
        if (!m_StartWithEffect)
        {
            return;
        }
        // Uses the caster's gender for the name but places the effect at the target's feet,
        // parented to it.
        m_HitEffect = new EEffect(m_HitEffectName[(int)m_FireObj.GetGender()], m_TargetObj);

        m_HitEffect.m_PosType = EFFECT_POS_TYPE.FOOT;
        m_HitEffect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
        m_HitEffect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
        m_HitEffect.Init();
        
    }

    //克隆
    public override ObjEffect Clone()
    {
        // Fresh instance: caster, target and state are not copied.
        ObjEffect_233 effect = new ObjEffect_233();
        return effect;
    }
    public override bool start(bool withEffect)
    {
        // Runs before validation, even when start returns false.
        base.start(withEffect);
        if (m_FireObj == null || m_FireObj.IsDead())
        {
            return false;
        }
        

        // The target comes from the caster as an ObjMonster, and start fails when there is none.
        ObjMonster player = m_FireObj as ObjMonster;
        if (player.m_Target == null)
        {
            return false;
        }
        m_TargetObj = player.m_Target;

        m_SubState = ESUB_STATE.CREATE_EFFECT;
        new ObjActionCommond_PaoBu(this);

        return true;
    }
}
