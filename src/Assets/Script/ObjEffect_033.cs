/*
 * Runs a targetless Combo3 effect. start needs only a living caster, sets CREATE_EFFECT and issues
 * PaoBu. DoPaoBu sends Combo3 and starts the timer. The first OnPaoBu pass turns the caster toward
 * m_TargetObj and places one ground-facing visual at the caster's feet. The effect is destroyed
 * after TimePass(3).
 */
using UnityEngine;

public class ObjEffect_033 : ObjEffect
{

	enum ESUB_STATE
	{
		CREATE_EFFECT,
		DESTROY,
		END,
	}

	ESUB_STATE m_SubState;

	string[] m_EffectName = 
	{
		"e_skill_lj_mh_033_tx",
		"e_skill_lj_fh_033_tx"
	};

	public ObjEffect_033(){}
	public ObjEffect_033(MyObj obj)
	{
		m_FireObj = obj;
	}
	
	public override void DoPaoBu()
	{
		new ObjActionCommand_Combo3(m_FireObj);
		m_Timer.Start();
	}
	
	public override void OnPaoBu()
	{
		// Only the caster's state can end the effect early.
		if(m_FireObj == null || m_FireObj.IsDead())
		{
			Destroy();
			return;
		}
		
        if (m_SubState == ESUB_STATE.CREATE_EFFECT)
		{
			m_FireObj.PointTo(m_TargetObj);
			
			CreateEffect();
			
            m_SubState = ESUB_STATE.DESTROY;
		}
        else if (m_SubState == ESUB_STATE.DESTROY)
		{
			// Counted from the Start call in DoPaoBu.
			if(m_Timer.TimePass(3))
			{
				m_SubState = ESUB_STATE.END;
				Destroy();
			}
		}
	}
	
	void CreateEffect()
	{
		// Skipping the visual still lets the sub-state reach DESTROY.
		if(!m_StartWithEffect)
		{
			return;
		}
		
		m_Effect = new EEffect(m_EffectName[(int)m_FireObj.GetGender()], m_FireObj);
		
		m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
		m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
		m_Effect.Init();
	}
	
	public override ObjEffect Clone()
	{
		return new ObjEffect_033();
	}
		
	public override bool start(bool withEffect)
	{
		base.start(withEffect);
		
		
		if(m_FireObj == null || m_FireObj.IsDead())
		{
			return false;
		}
		

		// No target lookup happens before the PaoBu command.
		m_SubState = ESUB_STATE.CREATE_EFFECT;
		
		new ObjActionCommond_PaoBu(this);
		return true;
	}
}
