/*
 * Plays a ground cast effect for a monster striking its current target. start takes the target
 * from the ObjMonster's m_Target and returns false when there is no target or the caster is
 * missing or dead. Otherwise it builds an ObjActionCommond_PaoBu. DoPaoBu turns the caster toward
 * the target and issues ObjActionCommond_JianQiZongHeng. OnPaoBu moves through creating the
 * effect, starting the timer and a 1.4 wait, then calls Destroy.
 */
using UnityEngine;

public class ObjEffect_NuChiQiXin : ObjEffect
{
	enum ESUB_STATE
	{
		CREATE_EFFECT		= 0,
		CREATE_HIT_EFFECT	= 1,
		DESTROY				= 2,
		END					= 3,
	};
	ESUB_STATE m_SubState = ESUB_STATE.CREATE_EFFECT;
	string[] m_EffectName = { "e_skill_mh_nq_ncqx_001_tx" , "e_skill_fh_nq_ncqx_001_tx" , };

	public ObjEffect_NuChiQiXin()	{	}
	public ObjEffect_NuChiQiXin( MyObj obj, MyObj targetObj )
	{
		m_FireObj = obj;
		m_TargetObj = targetObj;
	}

	public override void DoPaoBu()
	{
		m_FireObj.PointTo( m_TargetObj );
		new ObjActionCommond_JianQiZongHeng( m_FireObj );
	}

	public override void OnPaoBu()
	{
		if ( m_FireObj == null || m_FireObj.IsDead() )
		{
			Destroy();
			return;
		}

		if ( m_SubState == ESUB_STATE.CREATE_EFFECT )
		{
			CreateEffect();
			m_SubState = ESUB_STATE.CREATE_HIT_EFFECT;
		}
		else if ( m_SubState == ESUB_STATE.CREATE_HIT_EFFECT )
		{
			// No hit effect is made here; this step only starts m_Timer one call after the cast
			// effect, so the 1.4 wait counts from then.
			m_SubState = ESUB_STATE.DESTROY;
			m_Timer.Start();
		}
		else if ( m_SubState == ESUB_STATE.DESTROY )
		{
			if ( m_Timer.TimePass(1.4f) )
			{
				m_SubState = ESUB_STATE.END;
				Destroy();
			}
		}
	}

	void CreateEffect()
	{
		if ( !m_StartWithEffect )
			return;
		m_Effect = new EEffect( m_EffectName[(int)m_FireObj.GetGender()], m_FireObj );
		m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
		m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
		m_Effect.Init();
	}

	public override ObjEffect Clone()
	{
		return new ObjEffect_NuChiQiXin();
	}

	public override bool start(bool withEffect)
	{
		base.start(withEffect);
		if ( m_FireObj == null || m_FireObj.IsDead() )
			return false ;

		if((m_FireObj as ObjMonster).m_Target == null)
			return false;

		// This replaces any target passed to the constructor.
		m_TargetObj = (m_FireObj as ObjMonster).m_Target;
		new ObjActionCommond_PaoBu( this );

		m_SubState = ESUB_STATE.CREATE_EFFECT;

		return true ;
	}
}
