/*
 * Shows an effect above a caster after a short delay, then removes it. start sets the WAIT step,
 * starts m_Timer and creates an ObjActionCommond_PaoBu; DoPaoBu starts the timer again. OnPaoBu
 * waits for a 0.5 timer check, spawns the effect one unit above the feet, and destroys everything
 * once a 5.0 check passes. A null or dead caster ends it at any step.
 */
using UnityEngine;

public class ObjEffect_FoGuang : ObjEffect
{
    enum ESUB_STATE
    {
        WAIT = 0,
        CREATE_EFFECT,//开始持续放技能，产生技能效果
        DESTROY,//销毁
        END,//结束、可再次放技能
    }
    
    ESUB_STATE m_SubState;
    
    
    string m_EffectName = "e_foguang_tx";
    
    
    public ObjEffect_FoGuang() 
    {

    }
    
    public  ObjEffect_FoGuang(MyObj obj) 
    {
        m_FireObj = obj;
        // start overwrites this with WAIT, so the delay still applies after this constructor.
        m_SubState = ESUB_STATE.CREATE_EFFECT;

    }
    
    public override void DoPaoBu()
    {
        m_Timer.Start();
    }
    
    //播放
    public override void OnPaoBu()
    {
        if (m_FireObj == null || m_FireObj.IsDead()  )
        {
            Destroy();
            return;
        }

        if (m_SubState == ESUB_STATE.WAIT)
        {
            // Delays the effect's appearance by half a second.
            if (m_Timer.TimePass(0.5f))
            {
                m_SubState = ESUB_STATE.CREATE_EFFECT;
            }
        }
        else if (m_SubState == ESUB_STATE.CREATE_EFFECT)
        {
            CreateEffect();

            m_SubState = ESUB_STATE.DESTROY;
        }
        else if (m_SubState == ESUB_STATE.DESTROY)
        {
            // Both this and the 0.5 check read the same m_Timer, which is not restarted between
            // them.
            if (m_Timer.TimePass(5.0f))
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
        m_Effect = new EEffect(m_EffectName, m_FireObj);
        m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT_OFFSET;
        // With FOOT_OFFSET, the effect sits one unit above the caster's feet.
        m_Effect.m_PosOffset = Vector3.up * 1.0f;

        m_Effect.Init();
    }


    //克隆
    public override ObjEffect Clone()
    {
        // Fresh instance; caster and state are not copied.
        ObjEffect_FoGuang effect = new ObjEffect_FoGuang();
        return effect;
    }
    public override bool start(bool withEffect)
    {
        base.start(withEffect);
        if (m_FireObj == null || m_FireObj.IsDead())
        {
            return false;
        }
        // Reset on every start so a reused instance begins with the delay.
        m_SubState = ESUB_STATE.WAIT;
        m_Timer.Start();
        new ObjActionCommond_PaoBu(this);
        return true;
    }
}
