/*
 * Plays a gender-specific ground effect on the caster for 2.0, tracked by a flag instead of a
 * sub-state enum. start clears the flag, returns false for a missing or dead caster and builds an
 * ObjActionCommond_PaoBu. DoPaoBu only issues ObjActionCommond_JiuTianLeiDong. The first OnPaoBu
 * call creates the effect and starts m_Timer, so the wait counts from effect creation.
 */
using UnityEngine;

public class ObjEffect_JiuTianLeiDong : ObjEffect
{
	string[] m_EffectName = { "e_skill_mc_nq_ldzl_001_tx" , "e_skill_fc_nq_ldzl_001_tx" };
	bool m_EffectStarted = false;

	public ObjEffect_JiuTianLeiDong()	{	}
	public ObjEffect_JiuTianLeiDong( MyObj obj )
	{
		m_FireObj = obj;
	}

	public override void DoPaoBu()
	{
		new ObjActionCommond_JiuTianLeiDong( m_FireObj );
	}

	public override void OnPaoBu()
	{
		if ( m_FireObj == null || m_FireObj.IsDead() )
		{
			Destroy();
			return;
		}

		if ( !m_EffectStarted )
		{
			m_EffectStarted = true;
			CreateEffect();
			m_Timer.Start();
		}
		else
		{
			if ( m_Timer.TimePass(2.0f) )
			{
				Destroy();
			}
		}
	}

	void CreateEffect()
	{
		if ( !m_StartWithEffect )
			return;
		if(m_FireObj != null)
		{
			m_Effect = new EEffect( m_EffectName[(int)m_FireObj.GetGender()], m_FireObj );
			m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
			m_Effect.m_BlendType = EFFECT_BLEND_TYPE.ALPHA_BLEND;
			m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
			m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
			m_Effect.Init();
		}
	}

	public override ObjEffect Clone()
	{
		return new ObjEffect_JiuTianLeiDong();
	}

	public override bool start(bool withEffect)
	{
		base.start(withEffect);
		// Cleared before the caster check so a reused instance creates its effect again.
		m_EffectStarted = false;
		if ( m_FireObj == null || m_FireObj.IsDead() )
			return false ;

		new ObjActionCommond_PaoBu( this );

		return true ;
	}
}
