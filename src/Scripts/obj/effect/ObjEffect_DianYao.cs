/*
 * Plays a two-second effect at the caster's feet while it uses a skill. start creates an
 * ObjActionCommond_PaoBu, and DoPaoBu issues ObjActionCommand_DianYao. The first OnPaoBu call
 * spawns the effect and starts m_Timer. Later calls destroy the instance once a 2.0 timer check
 * passes, or at once if the caster is null or dead.
 */
using UnityEngine;

public class ObjEffect_DianYao : ObjEffect
{

    //使用充满药池技能的特效

    EEffect m_WeaponEffect;
    /// <summary>
    /// Set on the first OnPaoBu call, so the effect is spawned only once.
    /// </summary>
    bool m_EffectCreated = false;
    //角色不同性别特效不同
    string[] m_EffectName = new string[]
    {
        "e_skill_mc_nq_jzcs_001_tx",
        "e_skill_fc_nq_jzcs_001_tx",
    };

    public ObjEffect_DianYao()
    {

    }

    public ObjEffect_DianYao(MyObj obj)
    {
        m_FireObj = obj;
    }


    public override void DoPaoBu()
    {
        new ObjActionCommand_DianYao(m_FireObj);
    }

    //播放
    public override void OnPaoBu()
    {
        if (m_FireObj == null || m_FireObj.IsDead())
        {
            Destroy();
            return;
        }

        if (!m_EffectCreated)
        {
            m_EffectCreated = true;
            CreateEffect();
            // Started after the effect is spawned, so the 2.0 wait counts from its creation.
            m_Timer.Start();
        }
        else if (m_Timer.TimePass(2.0f))
        {
            Destroy();
        }

    }

    //创建特效
    void CreateEffect()
    {
        if (!m_StartWithEffect)
        {
            return;
        }
        if(m_FireObj != null)
        {
            m_Effect = new EEffect(m_EffectName[(int)m_FireObj.GetGender()], m_FireObj);
            m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
                // Alpha blending is set here before Init, along with the foot position and parent
                // attach.
                m_Effect.m_BlendType = EFFECT_BLEND_TYPE.ALPHA_BLEND;
            m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
            m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
            m_Effect.Init();
        }
        
    }


    //克隆
    public override ObjEffect Clone()
    {
        // Blank instance with a cleared flag; nothing is copied.
        ObjEffect_DianYao effect = new ObjEffect_DianYao();
        return effect;
    }

    public override bool start(bool withEffect)
    {
        base.start(withEffect);
        if (m_FireObj == null || m_FireObj.IsDead())
        {
            return false;
        }

        new ObjActionCommond_PaoBu(this);

        return true;
    }
}
