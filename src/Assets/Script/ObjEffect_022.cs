/*
 * Works like 021: Combo2 on the caster, a ground visual at the caster's feet and a hit visual at
 * the target's feet. Here DESTROY ends the effect after TimePass(1) rather than 3. start takes the
 * target from the caster's ObjMonster m_Target, sets CREATE_EFFECT and issues PaoBu. Destroy
 * clears the hit visual before the base cleanup.
 */
using UnityEngine;

public class ObjEffect_022 : ObjEffect
{
	enum ESUB_STATE
	{
		CREATE_EFFECT,
		DESTROY,
		END,
	}

	ESUB_STATE m_SubState;

	EEffect m_HitEffect;
	
	/// <summary>
	/// Has two entries per gender index, so only genders 0 and 1 are valid.
	/// </summary>
	string[] m_EffectName = 
	{
		"e_skill_lj_mh_022_tx",
		"e_skill_lj_fh_022_tx"
	};

	string[] m_HitEffectName = 
	{
		"e_skill_lj_mh_hit_022_tx",
		"e_skill_lj_fh_hit_022_tx"
	};

	public ObjEffect_022(){}
	public ObjEffect_022(MyObj obj, MyObj targetObj)
	{
		m_FireObj = obj;
		m_TargetObj = targetObj;
	}
	
	public override void DoPaoBu()
	{
		new ObjActionCommand_Combo2(m_FireObj);
		m_Timer.Start();
	}
	
	public override void OnPaoBu()
	{
		// Checked each tick before the sub-state switch, so a dead caster or a missing target draw
		// object ends the effect early.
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
        if (m_SubState == ESUB_STATE.CREATE_EFFECT)
		{
			m_FireObj.PointTo(m_TargetObj);
			
			CreateEffect();
			CreateHitEffect();
			
            m_SubState = ESUB_STATE.DESTROY;
		}
        else if (m_SubState == ESUB_STATE.DESTROY)
		{
			// The shortest wait of these combo effects, counted from DoPaoBu's Start.
			if(m_Timer.TimePass(1))
			{
				m_SubState = ESUB_STATE.END;
				Destroy();
			}
		}
	}
	
	void CreateEffect()
	{
		if(!m_StartWithEffect)
		{
			return;
		}
		
		m_Effect = new EEffect(m_EffectName[(int)m_FireObj.GetGender()], m_FireObj);
		
		m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
		m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
		m_Effect.Init();
	}
	
	void CreateHitEffect()
	{
		// When visuals are off, m_HitEffect stays null and Destroy skips it.
		if(!m_StartWithEffect)
		{
			return;
		}
		
		m_HitEffect = new EEffect(m_HitEffectName[(int)m_FireObj.GetGender()], m_TargetObj);
		
		m_HitEffect.m_PosType = EFFECT_POS_TYPE.FOOT;
		m_HitEffect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
		m_HitEffect.Init();
	}
	
	public override void Destroy()
	{
		if(m_HitEffect != null)
		{
			m_HitEffect.Destroy();
			m_HitEffect = null;
		}
		
		base.Destroy();
	}
	
	public override ObjEffect Clone()
	{
		return new ObjEffect_022();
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
		
		// Any target passed to the constructor is replaced here.
		m_TargetObj = (m_FireObj as ObjMonster).m_Target;
		
		m_SubState = ESUB_STATE.CREATE_EFFECT;
		
		new ObjActionCommond_PaoBu(this);
		
		return true;
	}
}
