/// <summary>
/// Plays a one-off visual parented to an object at its centre, 0.1 up, and when it stops playing
/// puts a node of the local player's model back in place. The constructor calls start(true) itself,
/// so building the object launches it. OnPaoBu creates the visual on its first call and then polls
/// IsPlaying. It also ends early if the owner is null or dead.
/// </summary>
public class ObjEffect_WingUp : ObjEffect
{
    enum ESUB_STATE
    {
        CREATE_EFFECT,
        DESTROY,
        END
    }

    string m_EffectName = "chibang_shengji_tx";

    private ESUB_STATE m_SubState;

    public ObjEffect_WingUp()
    {
    }

    public ObjEffect_WingUp(MyObj obj)
    {
        m_FireObj = obj;

        start(true);
    }

    /// <summary>
    /// Empty: all the work happens in OnPaoBu.
    /// </summary>
    public override void DoPaoBu()
    {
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
        else if (m_SubState == ESUB_STATE.DESTROY && m_Effect != null && m_Effect.IsPlaying() == 0)
        {

            m_SubState = ESUB_STATE.END;
            Destroy();
            // The search runs over the model from UICharacterManager's GetMe, not over m_FireObj.
            // It stops at the first transform whose name contains cb_link and sets that transform
            // to a fixed local position.
            UnityEngine.Transform[] trans =UICharacterManager.Get().GetMe().m_DrawObj.m_Obj.GetComponentsInChildren<UnityEngine.Transform>();
            foreach (UnityEngine.Transform transform in trans)
            {
                if (transform.gameObject.name.Contains("cb_link"))
                {
                    transform.localPosition = new UnityEngine.Vector3(-0.1667358f, -0.1592886f, -0.001151383f);

                    return;
                }
            }
        }
    }

    private void CreateEffect()
    { 
        if (!m_StartWithEffect)
            return;

        if (m_FireObj != null)
        {
            m_Effect = new EEffect(m_EffectName, m_FireObj);
            m_Effect.m_PosType = EFFECT_POS_TYPE.CENTER_OFFSET;
            m_Effect.m_PosOffset = UnityEngine.Vector3.up * 0.1f;
            m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.PLAYER;
            m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
            m_Effect.Init();
        }
    }

    public override ObjEffect Clone()
    {
        return new ObjEffect_WingUp();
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
