/*
 * Shows one ground effect under a monster's target. start takes the target and creates an
 * ObjActionCommond_PaoBu, and forces effects off on low-performance devices. DoPaoBu only starts
 * m_Timer. The first OnPaoBu call turns the caster to the target and spawns the effect; the
 * instance is destroyed once a 3.0 timer check passes, or earlier if the caster dies or the target
 * loses its draw object.
 */
using UnityEngine;

public class ObjEffect_8001 : ObjEffect
{
    enum ESUB_STATE
    {
        CREATE_EFFECT = 0,
        DESTROY,//销毁
        END,//结束
    }
    
    ESUB_STATE m_SubState;
    
    /// <summary>
    /// A single asset name, not chosen by gender.
    /// </summary>
    string m_EffectName= "e_monster_wl_001_tx";

    public ObjEffect_8001() 
    {
        
    }
    /// <summary>
    /// start replaces targetObj with the monster's current target.
    /// </summary>
    public  ObjEffect_8001(MyObj obj,MyObj targetObj) 
    {
        m_FireObj = obj;
        m_TargetObj = targetObj;
        
    }

    public override void DoPaoBu()
    {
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
            // The caster still turns to face the target even when effects are off.
            m_FireObj.PointTo(m_TargetObj);
            CreateEffect();
            m_SubState = ESUB_STATE.DESTROY;
        }
        else if (m_SubState == ESUB_STATE.DESTROY)
        {
            if (m_Timer.TimePass(3.0f))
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
        // Placed at the target's feet rather than the caster's. It is stored in the inherited
        // m_Effect.
        m_Effect = new EEffect(m_EffectName, m_TargetObj);
        m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
        m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
        m_Effect.Init();
    }


    //克隆
    public override ObjEffect Clone()
    {
        // Returns a blank instance with no caster or target.
        ObjEffect_8001 effect = new ObjEffect_8001();
        return effect;
    }
    public override bool start(bool withEffect)
    {
        // The override has to happen before base.start, which is given the adjusted flag.
        if (Util.IsLowPerformanceDevice())
        {
            withEffect = false;
        }
        base.start(withEffect);
        if (m_FireObj == null || m_FireObj.IsDead())
        {
            return false;
        }

        // The caster is treated as an ObjMonster, and start fails without a target.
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
