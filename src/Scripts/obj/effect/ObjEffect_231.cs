/*
 * Plays a projectile attack for a monster caster. start takes the caster's current target and
 * hands this effect to a new ObjActionCommond_PaoBu. DoPaoBu issues the ObjActionCommand_Combo3
 * action and starts m_Timer, and each OnPaoBu call advances m_SubState by at most one step. In
 * order, it turns the caster to the target and spawns a cast effect and a fly effect, moves the
 * fly effect until it reaches the target's collider position, spawns a hit effect on the target,
 * drops the fly effect after a 1.0 timer check, and tears everything down after a 2.0 check.
 */
using UnityEngine;

public class ObjEffect_231 : ObjEffect
{
    
    /// <summary>
    /// Steps of OnPaoBu, taken in declaration order. CREATE_EFFECT is 0, so a new instance already
    /// sits on the first step.
    /// </summary>
    enum ESUB_STATE
    {
        CREATE_EFFECT = 0,
        EFFECT_FLY, 
        DESTROY_FLY_EFFECT,
        DESTROY,//销毁
        END,//结束
    }

    ESUB_STATE m_SubState;

    EEffect m_HitEffect;
    EEffect m_FlyEffect;


    /// <summary>
    /// This array and the two below are indexed by the caster's gender cast to int, so that value
    /// must be 0 or 1; here both entries of each array are equal.
    /// </summary>
    string[] m_EffectName = new string[]
    {
        "e_skill_fc_lj_031_tx",
        "e_skill_fc_lj_031_tx",
    };
    
    string[] m_HitEffectName = new string[]
    {
        "e_skill_fc_lj_hit_031_tx",
        "e_skill_fc_lj_hit_031_tx",
    };

    string[] m_FlyEffectName = new string[]
    {
        "e_skill_fc_lj_dps_031_tx",
        "e_skill_fc_lj_dps_031_tx",
    };


    /// <summary>
    /// Distance per second. At 12 and a smoothed frame of 0.02 s, the fly effect moves 0.24 units
    /// per OnPaoBu call.
    /// </summary>
    float m_FlySpeed = 12.0f;

    public ObjEffect_231() 
    {

    }
    /// <summary>
    /// The target stored here is replaced in start by the monster's own m_Target.
    /// </summary>
    public  ObjEffect_231(MyObj obj,MyObj targetObj) 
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
        // This check and the next one run before every step, so losing the caster or the target's
        // draw object ends the effect at any stage.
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
            m_FireObj.PointTo(m_TargetObj);
            CreateEffect();
            CreateFlyEffect();
            m_SubState = ESUB_STATE.EFFECT_FLY;
        }
        else if (m_SubState == ESUB_STATE.EFFECT_FLY)
        {
            // The collider position is read on every call, so the fly effect follows a moving
            // target.
            if (FlyToTarget(m_FlyEffect,m_TargetObj.GetColliderPosition(),m_FlySpeed))
            {
                CreateHitEffect();
                m_SubState = ESUB_STATE.DESTROY_FLY_EFFECT;
            }
        }
        else if (m_SubState == ESUB_STATE.DESTROY_FLY_EFFECT)
        {
            // The fly effect is kept for a while after the hit before it is removed; the hit
            // effect lives until Destroy.
            if (m_Timer.TimePass(1.0f))
            {
                if (m_FlyEffect != null)
                {
                    m_FlyEffect.Destroy();
                    m_FlyEffect = null;
                }

                m_SubState = ESUB_STATE.DESTROY;

            }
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

    float GetDistance(EEffect effect, Vector3 pos)
    {
        return Vector3.Distance(effect.m_Model.transform.position, pos);
    }

    bool FlyToTarget(EEffect effect,Vector3 pos,float speed)
    {
        //效果关闭
        if (!m_StartWithEffect)
        {
            return true;
        }
        if (effect == null || effect.m_Model == null)
        {
            return false;
        }
        // Arrival threshold is one frame's travel, floored at 0.01. For example, speed 12 and
        // smoothDeltaTime 0.016 give 0.192, so any distance under 0.192 counts as reached and the
        // effect never overshoots by a full step.
        if (GetDistance(effect, pos) < Mathf.Max(0.01f, Time.smoothDeltaTime * speed))
        {
            return true;
        }
        Vector3 dir = (pos - effect.m_Model.transform.position).normalized;
        effect.m_Model.transform.LookAt(pos, Vector3.up);
        // LookAt turns local forward toward pos first, so a translation along local z moves
        // straight at the target. The 0.01 floor keeps the effect moving when smoothDeltaTime is
        // 0.
        effect.m_Model.transform.Translate(0,0,Mathf.Max(0.01f,speed * Time.smoothDeltaTime));
        return false;
    }

    //删除
    public override void Destroy()
    {
        //销毁效果
        if (m_HitEffect != null)
        {
            // Each field is nulled after its Destroy, so a repeated call skips it. base.Destroy
            // runs last.
            m_HitEffect.Destroy();
            m_HitEffect = null;
        }

        if (m_FlyEffect != null)
        {
            m_FlyEffect.Destroy();
            m_FlyEffect = null;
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
        // The cast effect goes in the inherited m_Effect and is parented at the caster's feet,
        // flat on the ground.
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
        // The hit effect is parented to the target's centre, but the asset is still chosen by the
        // caster's gender.
        m_HitEffect = new EEffect(m_HitEffectName[(int)m_FireObj.GetGender()], m_TargetObj);
        m_HitEffect.m_PosType = EFFECT_POS_TYPE.CENTER;
        m_HitEffect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
        m_HitEffect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
        m_HitEffect.Init();
        
    }

    void CreateFlyEffect()
    {
        if (!m_StartWithEffect)
        {
            return;
        }
        // Spawned at the caster's position with no parent, so FlyToTarget can move it freely.
        m_FlyEffect = new EEffect(m_FlyEffectName[(int)m_FireObj.GetGender()], m_FireObj.GetPosition());
        m_FlyEffect.Init();
    }
    //克隆
    public override ObjEffect Clone()
    {
        // Returns a blank instance: fire object, target and state are not copied.
        ObjEffect_231 effect = new ObjEffect_231();
        return effect;
    }
    public override bool start(bool withEffect)
    {
        // base.start runs before the checks, so it is reached even when start then returns false.
        base.start(withEffect);
        if (m_FireObj == null || m_FireObj.IsDead())
        {
            return false;
        }

        // The target comes from the caster as an ObjMonster, and start fails when it has none.
        ObjMonster player = m_FireObj as ObjMonster;
        if (player.m_Target == null)
        {
            return false;
        }
        m_TargetObj = player.m_Target;

        // The state is reset before the PaoBu command is created, so a reused instance starts
        // again from the first step.
        m_SubState = ESUB_STATE.CREATE_EFFECT;
        new ObjActionCommond_PaoBu(this);

        return true;
    }



    
}
