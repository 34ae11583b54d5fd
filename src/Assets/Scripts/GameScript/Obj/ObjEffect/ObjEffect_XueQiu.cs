/// <summary>
/// Moves a visual from one object to another and then sends SpcGetSoulMsg. The constructor fixes a
/// point 2 units above the firing object's collider and hands the effect to ObjActionCommond_PaoBu,
/// and DoPaoBu plays a start visual at the feet. OnPaoBu swaps it for a flying visual that rises to
/// that point, hovers for m_HoldTime and homes in on the target's collider. On arrival it plays an
/// end visual on the target and sends the message with m_Red. The effect is destroyed once the end
/// visual stops.
/// </summary>
public class ObjEffect_XueQiu : ObjEffect
{
    private enum EFLY_EFFECT_SUB_STATE
    {
        RAISE_UP,
        HOLD,
        ASSIMILATE,

        END
    }

    string m_StartEffectName = "e_propxueqiustart_001_tx";
    string m_FlyEffectName = "e_propxueqiu_001_tx";
    string m_EndEffectName = "e_propxueqiueat_001_tx";

    EEffect m_StartEffect;
    EEffect m_FlyEffect;
    EEffect m_EndEffect;

    UnityEngine.Vector3 m_FirePos;
    UnityEngine.Vector3 m_FireRaiseToPos;

    float m_FlySpeed = 6;
    float m_FlyTime = 1;

    float m_RaiseUpTime = 1;
    float m_RaiseUpDistance = 2;

    float m_HoldTime = 1;
    ETimer m_HoldTimer;

    float m_flyWaitTime = 1;

    UnityEngine.Vector3 m_TargetPrePos;
    UnityEngine.Vector3 m_TargetCurPos;

    int m_Red;

    /// <summary>
    /// Holds an EFLY_EFFECT_SUB_STATE value as an int; it starts at 0, which is RAISE_UP, so the
    /// flight begins by rising.
    /// </summary>
    int m_FlyEffectSubState;

    bool bFlag = true;

    public ObjEffect_XueQiu(MyObj obj, MyObj targetObj, int red)
    {
        m_HoldTimer = new ETimer();

        m_FireObj = obj;
        m_TargetObj = targetObj;

        m_FirePos = m_FireObj.GetColliderPosition();
        m_FireRaiseToPos = m_FirePos + new UnityEngine.Vector3(0, m_RaiseUpDistance, 0);

        m_Red = red;

        // 让效果命令执行
        new ObjActionCommond_PaoBu(this);
    }

    public override void DoPaoBu()
    {
        CreateStartEffect();
    }

    private void CreateStartEffect()
    {
        m_StartEffect = new EEffect(m_StartEffectName, m_FireObj);
        m_StartEffect.m_CalcPosType = EFFECT_CALCULATE_POS_TYPE.START;
        m_StartEffect.m_PosType = EFFECT_POS_TYPE.FOOT;
        m_StartEffect.Init();
    }

    private void CreateFlyEffect(UnityEngine.Vector3 pos)
    {
        m_FlyEffect = new EEffect(m_FlyEffectName, pos);
        m_FlyEffect.m_CalcPosType = EFFECT_CALCULATE_POS_TYPE.NONE;
        m_FlyEffect.Init();
    }

    private void CreateEndEffect()
    {
        if (m_TargetObj.m_DrawObj != null && m_TargetObj.m_DrawObj.m_Obj != null)
        {
            m_EndEffect = new EEffect(m_EndEffectName, m_TargetObj);
            m_EndEffect.m_PosType = EFFECT_POS_TYPE.CENTER;
            m_EndEffect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
            m_EndEffect.Init();
        }
    }

    public override void OnPaoBu()
    {
        // Runs once: the start visual is destroyed and nulled right after its position seeds the
        // flying visual.
        if (m_StartEffect != null && m_StartEffect.IsPlaying() == 0)
        {
            CreateFlyEffect(m_StartEffect.m_Pos);

            m_StartEffect.Destroy();
            m_StartEffect = null;
        }

        // Nothing moves until the flying visual has a model, because every step writes to its
        // transform.
        if (m_FlyEffect != null && m_FlyEffect.m_Model != null)
        {
            if (m_FlyEffectSubState == (int)EFLY_EFFECT_SUB_STATE.RAISE_UP)
            {
                UnityEngine.Vector3 delta = m_FireRaiseToPos - m_FlyEffect.m_Pos;
                // The rise step is max(0.01, 2 / 1 × smoothDeltaTime), which is 2 units per
                // second; at 0.02 s a call lifts 0.04. Only the y gap is compared, and a final gap
                // smaller than one step is left as it is.
                float offset = UnityEngine.Mathf.Max(0.01f, (m_RaiseUpDistance / m_RaiseUpTime) * UnityEngine.Time.smoothDeltaTime);
                if (delta.y > offset)
                {
                    m_FlyEffect.m_Pos += new UnityEngine.Vector3(0, offset, 0);
                    m_FlyEffect.m_Model.transform.position = m_FlyEffect.m_Pos;
                }
                else
                {
                    m_FlyEffectSubState = (int)EFLY_EFFECT_SUB_STATE.HOLD;

                    m_HoldTimer.Start();
                }
            }
            else if (m_FlyEffectSubState == (int)EFLY_EFFECT_SUB_STATE.HOLD)
            {
                if (m_HoldTimer.TimePass(m_HoldTime))
                {
                    m_FlyEffectSubState = (int)EFLY_EFFECT_SUB_STATE.ASSIMILATE;
                }
            }
            else if (m_FlyEffectSubState == (int)EFLY_EFFECT_SUB_STATE.ASSIMILATE)
            {
                UnityEngine.Vector3 delta = m_TargetObj.GetColliderPosition() - m_FlyEffect.m_Model.transform.position;
                // Speed is the current distance divided by the remaining fly time, and that time
                // then shrinks by the frame time. This spreads the gap over what is left of
                // m_FlyTime even if the target moves. Example: 5 units with 1 s left gives speed 5
                // and a 0.1 step at 0.02 s, and the next call divides by 0.98 s.
                m_FlySpeed = delta.magnitude / m_FlyTime;
                m_FlyTime -= UnityEngine.Time.smoothDeltaTime;
                if (delta.magnitude > UnityEngine.Mathf.Max(0.01f, m_FlySpeed * UnityEngine.Time.smoothDeltaTime))
                {
                    m_FlyEffect.m_Model.transform.LookAt(m_TargetObj.GetColliderPosition(), UnityEngine.Vector3.up);
                    // After LookAt, the local z axis points at the target, so Translate along z
                    // moves straight toward it.
                    m_FlyEffect.m_Model.transform.Translate(0.0f, 0.0f, UnityEngine.Mathf.Max(0.01f, m_FlySpeed * UnityEngine.Time.smoothDeltaTime));
                }
                else
                {
                    m_HoldTimer.Destroy();
                    m_HoldTimer = null;

                    m_FlyEffect.Destroy();
                    m_FlyEffect = null;

                    // The end visual is made only when the target has a drawn object.
                    CreateEndEffect();

                    m_FlyEffectSubState = (int)EFLY_EFFECT_SUB_STATE.END;

                    SpcGetSoulMsg msg = new SpcGetSoulMsg();
                    // The message carries the local player's GUID from GameMain, not the firing
                    // object's.
                    msg.m_NpcGuid = GameMain.m_sGameMain.m_Me.GetGUID();
                    msg.m_Red = m_Red;
                    msg.Send();
                }

            }
        }

        if (m_EndEffect != null && m_EndEffect.IsPlaying() == 0)
        {
            Destroy();
        }
    }


    public override void Destroy()
    {
        // Each visual is destroyed and nulled, so calling Destroy again skips it.
        if (m_StartEffect != null)
        {
            m_StartEffect.Destroy();
            m_StartEffect = null;
        }


        if (m_FlyEffect != null)
        {
            m_FlyEffect.Destroy();
            m_FlyEffect = null;
        }


        if (m_EndEffect != null)
        {
            m_EndEffect.Destroy();
            m_EndEffect = null;
        }

        base.Destroy();
    }
}
