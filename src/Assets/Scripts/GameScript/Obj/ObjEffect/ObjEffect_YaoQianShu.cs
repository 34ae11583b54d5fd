/// <summary>
/// Plays a visual at the owner's feet, parented to it. The effect ends when that visual stops
/// playing or when the owner is null or dead. start checks the owner and hands the effect to
/// ObjActionCommond_PaoBu. OnPaoBu creates the visual on its first call.
/// </summary>
public class ObjEffect_YaoQianShu : ObjEffect
{
    enum ESUB_STATE
    {
        CREATE_EFFECT,
        DESTROY,
        END
    }

    string m_EffectName = "yaoqianshu_tx";

    private ESUB_STATE m_SubState;

    public ObjEffect_YaoQianShu()
    {
    }

    public ObjEffect_YaoQianShu(MyObj obj)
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
          // With m_StartWithEffect false no visual exists, so the effect ends on the call right
          // after creation instead of waiting.
          if (m_Effect == null || (m_Effect != null&&m_Effect.IsPlaying()==0))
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

        m_Effect = new EEffect(m_EffectName, m_FireObj);
        m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT_OFFSET;
        // A zero offset: the visual sits exactly at the foot point.
        m_Effect.m_PosOffset = UnityEngine.Vector3.up *0;
        m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
        m_Effect.Init();
       

    }

    public override ObjEffect Clone()
    {
        return new ObjEffect_YaoQianShu();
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
