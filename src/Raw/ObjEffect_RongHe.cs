/*
 * Plays a one-shot effect at an object's feet and removes itself when the effect finishes. The
 * constructor that takes an object calls start(true) itself, so building it starts the effect, and
 * DoPaoBu does nothing. OnPaoBu creates the effect on the first call and calls Destroy on a later
 * call, once the effect stops playing or if none was created.
 */
using UnityEngine;

public class ObjEffect_RongHe : ObjEffect
{
	enum ESUB_STATE
	{
		CREATE_EFFECT	= 0,
		DESTROY			= 1,
		END				= 2,
	};
	ESUB_STATE m_SubState = ESUB_STATE.CREATE_EFFECT;
	string m_EffectName = "ronghe_tx";

	public ObjEffect_RongHe()	{	}
	public ObjEffect_RongHe( MyObj obj )
	{
		m_FireObj = obj;	
		start(true);
	}

	public override void DoPaoBu()
	{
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
			m_SubState = ESUB_STATE.DESTROY;
		}
		else if ( m_SubState == ESUB_STATE.DESTROY )
		{
			// A null m_Effect counts as finished.
			if (m_Effect == null || m_Effect.IsPlaying() == 0)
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
		if(m_FireObj != null)
		{
			m_Effect = new EEffect( m_EffectName, m_FireObj );
			m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
			m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.PLAYER;
			m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
			m_Effect.Init();
		}
	}

	public override void Destroy()
	{
		base.Destroy();
	}

	public override ObjEffect Clone()
	{
		return new ObjEffect_RongHe();
	}

	public override bool start(bool withEffect)
	{
		base.start(withEffect);
		if ( m_FireObj == null || m_FireObj.IsDead() )
			return false ;

		new ObjActionCommond_PaoBu( this );

		m_SubState = ESUB_STATE.CREATE_EFFECT;

		return true ;
	}
}
