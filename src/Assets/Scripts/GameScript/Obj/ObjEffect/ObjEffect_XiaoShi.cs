/// <summary>
/// Plays a visual at a position captured when the effect is built, and ends once that visual stops
/// playing. start always returns true because there is no owner to check. DoPaoBu is empty, so the
/// visual appears on the first OnPaoBu call.
/// </summary>
public class ObjEffect_XiaoShi : ObjEffect
{
    enum ESUB_STATE
    {
        CREATE_EFFECT,
        DESTROY,

        END
    }

    string m_EffectName = "e_xiaoshi_tx";

    private ESUB_STATE m_SubState;

    EEffect m_Effect2;


    public ObjEffect_XiaoShi()
    {
    }

    public ObjEffect_XiaoShi(MyObj obj)
    {
        // Only the position is kept; the object itself is not stored.
        m_TargetPos = obj.GetPosition();
    }

    public override void DoPaoBu()
    {
    }

    public override void OnPaoBu()
    {
        if (m_SubState == ESUB_STATE.CREATE_EFFECT)
        {
            CreateEffect();
            m_SubState = ESUB_STATE.DESTROY;
        }
        else if (m_SubState == ESUB_STATE.DESTROY)
        {
            // While the visual is null or still playing, the effect stays in DESTROY.
            if (m_Effect != null && m_Effect.IsPlaying() == 0)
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

    public override void Destroy()
    { 
         base.Destroy();
    }

    public override ObjEffect Clone()
    {
        return new ObjEffect_XiaoShi();
    }

    public override bool start(bool withEffect)
    {
        base.start(withEffect);
       
        // 让效果命令执行
        new ObjActionCommond_PaoBu(this);

        m_SubState = ESUB_STATE.CREATE_EFFECT;
        
        return true;
    }
}
