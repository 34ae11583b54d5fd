/*
 * Keeps a marker effect at an object's feet that can be moved to a new owner. The constructor
 * builds the ObjActionCommond_PaoBu itself. OnPaoBu only hides the effect when the owner is gone
 * or dead, and never calls Destroy.
 */
using UnityEngine;

public class ObjEffect_JiaoDiGuangQuan : ObjEffect
{
	string m_EffectName = "e_mubiao";

	public ObjEffect_JiaoDiGuangQuan( MyObj obj )
	{
		m_FireObj = obj;	
		new ObjActionCommond_PaoBu( this );
	}

	public override void DoPaoBu()
	{
		CreateEffect();
	}

	void CreateEffect()
	{
		if(m_FireObj != null)
		{
			m_Effect = new EEffect(m_EffectName, m_FireObj);
			m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
			m_Effect.m_BlendType = EFFECT_BLEND_TYPE.ALPHA_BLEND;
			m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
			m_Effect.Init();
		}
	}

	public override void OnPaoBu()
	{
		if ( m_FireObj == null || m_FireObj.IsDead() )
		{
			Hide();
		}
	}

	public void ChangeOwner(MyObj obj)
	{
		m_FireObj = obj;
		// Reuses an existing effect; otherwise builds one for the new owner.
		if(m_Effect != null)
		{
			m_Effect.ChangeOwner(m_FireObj);
		}
		else
		{
			CreateEffect();
		}
	}

	public	void Hide()
	{
		if(m_Effect != null)
		{
			m_Effect.DeActive();
		}
	}
}
