/*
 * Keeps a seated-pose effect on an ObjFenShen for as long as that object is alive. The constructor
 * registers this instance on the object and calls start(true), which creates an
 * ObjActionCommond_PaoBu. DoPaoBu spawns the effect, and OnPaoBu only destroys it once the caster
 * is null or dead; there is no timer.
 */
using UnityEngine;

public class ObjEffect_DaZuo : ObjEffect
{
    
    string m_EffectName = "e_jc_da_zuo_tx";
    
    public ObjEffect_DaZuo() 
    {

    }

    /// <summary>
    /// The caster must be an ObjFenShen: the cast result is written to without a null check.
    /// </summary>
    public  ObjEffect_DaZuo(MyObj obj) 
    {
        m_FireObj = obj;
        (m_FireObj as ObjFenShen).m_DazuoEffect = this;
        start(true);//打坐特效重开
    }

    public override void DoPaoBu()
    {
        // Creates the effect without consulting m_StartWithEffect, so it always appears.
        CreateEffect();
    }
    
    //播放
    public override void OnPaoBu()
    {
        // The only way this effect ends is here: when its caster is gone or dead.
        if (m_FireObj == null || m_FireObj.IsDead()  )
        {
            Destroy();
            return;
        }
    }
    
    //创建特效
    void CreateEffect()
    {
        m_Effect = new EEffect(m_EffectName, m_FireObj);
        m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT_OFFSET;
        // A FOOT_OFFSET of 0.3 down sinks the effect slightly below the feet. PLAYER direction
        // makes it follow the caster's facing.
        m_Effect.m_PosOffset = 0.3f * Vector3.down;
        m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.PLAYER;
        m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
        m_Effect.Init();
    }


    //克隆
    public override ObjEffect Clone()
    {
        // Empty instance; the constructor's registration and start are not repeated.
        ObjEffect_DaZuo effect = new ObjEffect_DaZuo();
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
