/*
 * Runs one combo effect. start takes the caster's current ObjMonster target, sets CREATE_EFFECT
 * and issues a PaoBu command on this effect. DoPaoBu sends the caster a Combo1 command and starts
 * the timer. On its first OnPaoBu pass the effect turns the caster to the target, puts a
 * ground-facing visual at the caster's feet and attaches a hit visual to the target's Neck slot.
 * It then destroys itself after TimePass(3).
 */
using UnityEngine;

public class ObjEffect_011 : ObjEffect
{
	enum ESUB_STATE
	{
		CREATE_EFFECT,
		DESTROY,
		END,
	}

	ESUB_STATE m_SubState;

	EEffect m_AttackEffect;
	
	/// <summary>
	/// Indexed by the caster's gender cast to int, so only 0 and 1 are valid; any other value
	/// throws.
	/// </summary>
	string[] m_EffectName = 
	{
		"e_skill_lj_mh_hit_011_tx",
		"e_skill_lj_fh_hit_011_tx"
	};

	string[] m_AttackEffectName = 
	{
		"e_skill_lj_mh_011_tx",
		"e_skill_lj_fh_011_tx"
	};
	public ObjEffect_011(){}
	public ObjEffect_011(MyObj obj, MyObj targetObj)
	{
		m_FireObj = obj;
		m_TargetObj = targetObj;
	}
	
	public override void DoPaoBu()
	{
		new ObjActionCommand_Combo1(m_FireObj);
		m_Timer.Start();
	}
	
	public override void OnPaoBu()
	{
		// Checked on every call, so losing the caster or the target's draw object ends the effect
		// at once.
		if(m_FireObj == null || m_FireObj.IsDead())
		{
			Destroy();
			return;
		}
		
		if(m_TargetObj == null || m_TargetObj.m_DrawObj == null)
		{
			Destroy();
			return;
		}
        // CREATE_EFFECT runs once, and the move to DESTROY happens even when no visuals were
        // spawned.
        if (m_SubState == ESUB_STATE.CREATE_EFFECT)
		{
			m_FireObj.PointTo(m_TargetObj);
			
			CreateAttackEffect();
			CreateEffect();
			
            m_SubState = ESUB_STATE.DESTROY;
		}
        else if (m_SubState == ESUB_STATE.DESTROY)
		{
			// Measured from the Start in DoPaoBu. END is set here, but no branch in this class
			// reads it.
			if(m_Timer.TimePass(3))
			{
				m_SubState = ESUB_STATE.END;
				Destroy();
			}
		}
	}

	/// <summary>
	/// The attack visual belongs to this class, so it is removed here before the base removes
	/// m_Effect.
	/// </summary>
	public override void Destroy()
	{
		if(m_AttackEffect != null)
		{
			m_AttackEffect.Destroy();
			m_AttackEffect = null;
		}
		
		base.Destroy();
	}
	
	void CreateEffect()
	{
		if(!m_StartWithEffect)
		{
			return;
		}
		
		m_Effect = new EEffect(m_EffectName[(int)m_FireObj.GetGender()], m_TargetObj);
		
		m_Effect.m_PosType = EFFECT_POS_TYPE.SLOT;
		m_Effect.m_SlotName = "Neck";
		
		m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.SLOT;
		m_Effect.m_Attach = EFFECT_ATTACH_TYPE.SLOT;
		m_Effect.Init();
	}
	void CreateAttackEffect()
	{
		if(!m_StartWithEffect)
		{
			return;
		}
		
		m_AttackEffect = new EEffect(m_AttackEffectName[(int)m_FireObj.GetGender()], m_FireObj);
		
		m_AttackEffect.m_PosType = EFFECT_POS_TYPE.FOOT;
		m_AttackEffect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
		m_AttackEffect.Init();
	}
	/// <summary>
	/// Returns a bare instance, and start fills in the target later.
	/// </summary>
	public override ObjEffect Clone()
	{
		return new ObjEffect_011();
	}
		
	public override bool start(bool withEffect)
	{
		base.start(withEffect);
		
			
		if(m_FireObj == null || m_FireObj.IsDead())
		{
			return false;
		}
		
		if((m_FireObj as ObjMonster).m_Target == null)
		{
			return false;
		}
		
		// The target stored in the constructor is replaced by the caster's current target.
		m_TargetObj = (m_FireObj as ObjMonster).m_Target;
		
		m_SubState = ESUB_STATE.CREATE_EFFECT;
		
		new ObjActionCommond_PaoBu(this);
		
		return true;
	}
}
