/// <summary>
/// 正常死亡
/// </summary>
//兵卒效果1

public class ObjEffect_SoldierDie : ObjEffect
{
    /// <summary>
    /// Sub-states run in this order; CREATE_EFFECT is the default value, so a fresh instance starts
    /// there.
    /// </summary>
    private enum ESUB_STATE
    {
        CREATE_EFFECT,
        DESTROY,

        END
    }

    string m_EffectName = "e_skill_nq_f_shjj_hit_001_tx";

    private ESUB_STATE m_SubState;
    public ObjEffect_SoldierDie()
    {
    }

    public ObjEffect_SoldierDie(MyObj obj)
    {
        // Only the position is kept, so the visual plays where the soldier stood when the effect
        // was built.
        m_TargetPos = obj.GetPosition();
    }

    public override void DoPaoBu()
    {
        m_Timer.Start();
    }

    public override void OnPaoBu()
    {
        if (m_SubState == ESUB_STATE.CREATE_EFFECT)
        {
            // Both waits read the one m_Timer started in DoPaoBu, which is not restarted here: the
            // visual appears at 1 second and the effect ends at the 5-second check.
            if (m_Timer.TimePass(1.0f))
            {
                CreateEffect();
                m_SubState = ESUB_STATE.DESTROY;
            }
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
        m_Effect = new EEffect(m_EffectName, m_TargetPos);
        m_Effect.Init();
    }

    public override ObjEffect Clone()
    {
        return new ObjEffect_SoldierDie();
    }

    public override bool start()
    {
        // 让效果命令执行
        new ObjActionCommond_PaoBu(this);

        m_SubState = ESUB_STATE.CREATE_EFFECT;

        return true;
    }
}
