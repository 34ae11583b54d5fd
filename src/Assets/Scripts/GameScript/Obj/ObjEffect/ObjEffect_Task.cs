/// <summary>
/// Shows one of two marker visuals, picked by TaskEffectType WEN or TAN, as a billboard at an
/// object's name board, and removes it once the object is null or dead. start checks the owner and
/// hands the effect to ObjActionCommond_PaoBu. DoPaoBu creates the visual, and OnPaoBu only watches
/// the owner.
/// </summary>
public class ObjEffect_Task: ObjEffect
{
    string m_WenEffectName = "effect_npc_wenhao_tx";
    string m_TanEffectName = "effect_npc_tanhao_tx";
    string m_EffectName;

    private TaskEffectType m_TaskType;

    public ObjEffect_Task(MyObj obj, TaskEffectType type)
    {
        m_FireObj = obj;
        m_TaskType = type;

        // Any other type leaves m_EffectName null.
        if (TaskEffectType.WEN == m_TaskType)
        {
            m_EffectName = m_WenEffectName;
        }
        else if (TaskEffectType.TAN == m_TaskType)
        {
            m_EffectName = m_TanEffectName;
        }
    }

    public ObjEffect_Task()
    {
    }

    public override void DoPaoBu()
    {
        CreateEffect();
    }

    public override void OnPaoBu()
    {
        if (m_FireObj == null || m_FireObj.IsDead())
        {
            Destroy();

            return;
        }
    }

    private void CreateEffect()
    {
        m_Effect = new EEffect(m_EffectName, m_FireObj);
        m_Effect.m_PosType = EFFECT_POS_TYPE.NAME_BOARD;
        m_Effect.m_PosOffset = new UnityEngine.Vector3(4, 43.6f, 0.0f);
        m_Effect.m_Attach = EFFECT_ATTACH_TYPE.BILLBOARD;
        m_Effect.Init();
    }

    public override ObjEffect Clone()
    {
        // The copy has no owner, so calling start on it returns false.
        return new ObjEffect_Task();
    }

    public override bool start(bool withEffect)
    {
        base.start(withEffect);

        if (m_FireObj == null || m_FireObj.IsDead())
            return false;

         // 让效果命令执行
         new ObjActionCommond_PaoBu(this);
        return true;
    }
}
