/*
 * Plays up to three table-driven effects for a skill: a cast effect on the caster, a projectile
 * flying to the target, and a hit effect on the target. start reads the target from the
 * ObjMonster's m_Target, runs check, builds an ObjActionCommond_PaoBu and fills effectAttList from
 * the skill_effect table. OnPaoBu advances one ESUB_STATE per call, skips stages whose slot is
 * null, and calls Destroy once every effect is gone.
 */
using UnityEngine;

/// <summary>
/// Holds one effect slot. parseAttrib sets only EffectName, and createEffect reads only that name
/// and chooses position and attach itself.
/// </summary>
class EffectAttribute{
	
	public EffectAttribute() {	}

	/// <summary>
	/// 特效名称
	/// </summary>
	/// <value>The name of the effect.</value>
	public string EffectName{get;set;}
	/// <summary>
	/// 特效生成延迟时间
	/// </summary>
	/// <value>The delay_ time.</value>
	public float DelayTime{get;set;}
	/// <summary>
	/// 特效位置类型
	/// </summary>
	/// <value>The type of the position.</value>
	public EFFECT_POS_TYPE PositionType{get;set;}
	/// <summary>
	/// 特效方向类型
	/// </summary>
	/// <value>The type of the direction.</value>
	public EFFECT_DIRECTION_TYPE DirectionType{get;set;}
	/// <summary>
	/// 特效相对方式
	/// </summary>
	/// <value>The type of the attach.</value>
	public EFFECT_ATTACH_TYPE AttachType{get;set;}

}


public class ObjEffect_PartnerAll : ObjEffect
{
	/// <summary>
	/// 施法过程状态
	/// </summary>
	enum ESUB_STATE
	{
		CREATE_EFFECT		= 0,//创建施法特效
		CREATE_FLY_EFFECT	= 1,//创建飞行物特效
		EFFECT_FLY			= 2,//飞行中
		DESTROY_FLY_EFFECT	= 3,//销毁飞行物特效
		CREATE_HIT_EFFECT	= 4,//创建命中特效
		DESTROY				= 5,//准备销毁自身
		END					= 6,//结束
	};

	int skillID = 0;
	/// <summary>
	/// Slot 0 holds the cast effect, slot 1 the projectile and slot 2 the hit effect. A null slot
	/// means that stage is skipped.
	/// </summary>
	EffectAttribute[] effectAttList = new EffectAttribute[3];
	/// <summary>
	/// Lets PointTo run at most once, in whichever of the cast or hit stages reaches it first with
	/// a target.
	/// </summary>
	bool m_pointedToTarget = false;
	
	ESUB_STATE m_SubState = ESUB_STATE.CREATE_EFFECT;
	bool m_bNeedTarget;//是否需要目标
	EEffect m_FlyEffect = null;//飞行物特效
	EEffect m_HitEffect = null;//命中特效
	float m_FlySpeed = 10.0f;
	
	#region override Methods
	
	public ObjEffect_PartnerAll()	{	}

	public ObjEffect_PartnerAll( MyObj obj, MyObj targetObj)
	{
		m_FireObj = obj;
		m_TargetObj = targetObj;
	}

	public override ObjEffect Clone()
	{
		return new ObjEffect_PartnerAll();
	}

	public override bool start(bool withEffect)
	{
		base.start(withEffect);
		//目标
		m_TargetObj = (m_FireObj as ObjMonster).m_Target;
		// The target must be set before check, which also sets m_bNeedTarget. skillID must already
		// hold the value given through SkillID.
		if (!check())
			return false;
		
		m_SubState = ESUB_STATE.CREATE_EFFECT;
		new ObjActionCommond_PaoBu( this );
		initEffectAttribute();
		
		return true ;
	}

	/// <summary>
	/// 子类实现的效果
	/// </summary>
	public override void DoPaoBu()
	{
	}
	
	public override void OnPaoBu()
	{
		//需要目标且目标无效，法术效果取消.目标对象大多时候为RenderObj，ColliderObj存在没销毁时，DrawObj不一定存在
		if(m_bNeedTarget)
		{
			if ( m_TargetObj == null || m_TargetObj.m_DrawObj == null)
			{
				Destroy();
				return;
			}
		}

		if ( m_SubState == ESUB_STATE.CREATE_EFFECT )
		{
			// Each skipped stage still takes one call, because the state changes and the method
			// returns.
			if(effectAttList[0] == null)
			{
				m_SubState = ESUB_STATE.CREATE_FLY_EFFECT;
				return;
			}
			
			//目标存在，但是未朝向目标
			if(m_TargetObj != null && !m_pointedToTarget)
			{
				m_FireObj.PointTo(m_TargetObj);
				m_pointedToTarget = true;
			}

			m_Effect = createEffect(effectAttList[0], m_FireObj);
			m_SubState = ESUB_STATE.CREATE_FLY_EFFECT;
		}
		else if ( m_SubState == ESUB_STATE.CREATE_FLY_EFFECT )
		{
			if (effectAttList[1] == null)
			{
				m_SubState = ESUB_STATE.CREATE_HIT_EFFECT;
				return;
			}
			
			m_FlyEffect = createEffect(effectAttList[1], m_FireObj, true);
			m_SubState = ESUB_STATE.EFFECT_FLY;
		}
		else if ( m_SubState == ESUB_STATE.EFFECT_FLY )
		{
			// The collider position is read on every call, so the projectile follows a moving
			// target.
			if ( FlyToTarget( m_FlyEffect, m_TargetObj.GetColliderPosition(), m_FlySpeed ) )
			{
				m_SubState = ESUB_STATE.DESTROY_FLY_EFFECT;
			}
		}
		else if ( m_SubState == ESUB_STATE.DESTROY_FLY_EFFECT )
		{
			destoryEffect(ref m_FlyEffect);
			m_SubState = ESUB_STATE.CREATE_HIT_EFFECT;
		}
		else if ( m_SubState == ESUB_STATE.CREATE_HIT_EFFECT )
		{
			if(effectAttList[2] == null)
			{
				m_SubState = ESUB_STATE.DESTROY;
				return;
			}
			
			//目标存在，但是没有朝向目标
			if(m_TargetObj != null && !m_pointedToTarget)
			{
				m_FireObj.PointTo(m_TargetObj);
				m_pointedToTarget = true;
			}
			
			m_HitEffect = createEffect(effectAttList[2], m_TargetObj);
			m_SubState = ESUB_STATE.DESTROY;
			m_Timer.Start();
		}
		else if ( m_SubState == ESUB_STATE.DESTROY )
		{
			// The cast and projectile effects are removed once they stop playing. The projectile
			// is normally gone already, because DESTROY_FLY_EFFECT cleared it.
			if(m_Effect != null)
			{
				if(m_Effect.IsPlaying() == 0)
				{
					destoryEffect(ref m_Effect);
				}
			}
			
			if(m_FlyEffect != null)
			{
				if(m_FlyEffect.IsPlaying() == 0)
				{
					destoryEffect(ref m_FlyEffect);
				}
			}
			
			if(m_HitEffect != null)
			{
				bool bDestory = false;
				if(m_HitEffect.IsLoop())
				{
					//循环的Effect自动播放1秒后消亡
					if(m_Timer.TimePass(1.0f))
						bDestory = true;
				}
				else
				{
					if(m_HitEffect.IsPlaying() == 0)
						bDestory = true;
				}
				
				if(bDestory)
				{
					destoryEffect(ref m_HitEffect);
				}
			}
			
			// Destroy runs only when all three fields are null, which depends on destoryEffect
			// nulling them through ref.
			if(m_Effect == null && m_FlyEffect == null && m_HitEffect == null)
			{
				Destroy();
				m_SubState = ESUB_STATE.END;
			}
		}
	}
	#endregion

	#region Help methods
	/// <summary>
	/// 为效果生成销毁方法
	/// </summary>
	/// <param name="effect">Effect.</param>
	private void destoryEffect(ref EEffect effect)
	{
		if(effect != null)
		{
			effect.Destroy();
			effect = null;
		}
	}

	/// <summary>
	/// 请按照ID从skillEffect配置表取数据
	/// </summary>
	public int SkillID
	{
		// Write-only. check and getEffectName use this value as their key, so set it before start.
		set{skillID = value;}
	}

	/// <summary>
	///  生成特效
	/// </summary>
	/// <param name="att">特效属性</param>
	/// <param name="parent">依赖的MyObj</param>
	/// <returns></returns>
	private EEffect createEffect(EffectAttribute att, MyObj parent,bool isFly = false)
	{
		// With effects off this returns null, so the fields it fills stay null and the DESTROY
		// stage can finish on its first call.
		if ( !m_StartWithEffect )
			return null;
		
		EEffect eff = new EEffect(att.EffectName, parent);
		
		eff.m_PosType = EFFECT_POS_TYPE.CENTER;
		if(isFly)
		{
			eff.m_Attach = EFFECT_ATTACH_TYPE.NONE;
		}
		else
		{
			eff.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
		}
		
		eff.Init();
		
		return eff;
	}

	float GetDistance(EEffect effect, Vector3 pos)
	{
		return Vector3.Distance( effect.m_Model.transform.position, pos );
	}
	
	bool FlyToTarget( EEffect effect, Vector3 pos, float speed )
	{
		// With effects off there is nothing to move, so the flight counts as arrived.
		if ( !m_StartWithEffect )
			return true;
		
		// A missing effect or model reports not arrived, so the state stays EFFECT_FLY.
		if ( effect == null || effect.m_Model == null )
			return false;
		
		// The arrival threshold equals one step. At speed 10 and smoothDeltaTime 0.02 the step is
		// 0.2, so the projectile arrives within 0.2. The 0.01 floor keeps a zero delta from
		// stalling it.
		if ( GetDistance( effect, pos ) < Mathf.Max(0.01f,Time.smoothDeltaTime*speed) )
		{
			return true;
		}
		
		Vector3 dir = (pos - effect.m_Model.transform.position).normalized;
		effect.m_Model.transform.LookAt(pos, Vector3.up);
		effect.m_Model.transform.Translate( 0, 0, Mathf.Max(0.01f,speed * Time.smoothDeltaTime) );
		
		return false;
	}
	
	/// <summary>
	/// 初始化特效属性，注意透明物体的渲染顺序
	/// </summary>
	private void initEffectAttribute()
	{
		parseAttrib("castEffect", 0);
		parseAttrib("bulletEffect", 1);
		parseAttrib("hitEffect", 2);
	}

	private void parseAttrib(string effectKey, int index)
	{
		string tmp = getEffectName(skillID, effectKey);
		// The string "0", also returned for a single-space cell, leaves the slot null.
		if (tmp != "0")
		{
			EffectAttribute att = new EffectAttribute();
			att.EffectName = tmp;
			effectAttList[index] = att;
		}
	}

	/// <summary>
	/// 从SkillEffect表读取施法Effect
	/// </summary>
	/// <returns>The effect name.</returns>
	/// <param name="skillID">Skill I.</param>
	/// <param name="name">Name key in the table.</param>
	private string getEffectName(int skillID, string name)
	{
		Table tbl = TableManager.Get().GetTableFrom("skill_effect");

		// NPC type 5 monsters use skillID as the row key directly. Other casters use skillID/1000
		// with integer division, so 12003 becomes row 12.
		int level;
		//转换后的技能ID  
		if (m_FireObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER && m_FireObj.GetNPCType() == 5)
		{
			level = skillID;
		}
		else
		{
			level = skillID/1000;
		}

		string effect = tbl.GetIniData(level.ToString(), name);
		if (effect == " ")
		{
			effect = "0";
		}
		return effect;
	}
	
	private	bool check()
	{
		SkillAttr skill;
		bool isPlayer = true;
		if(m_FireObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER && m_FireObj.GetNPCType() == 5)
		{
			isPlayer = false;
		}
		// A target is needed unless the skill's m_targetType is 1. When one is needed, a null
		// target or a null DrawObj makes start fail.
		skill = SkillManager.Get().ReadFromSkillTable(skillID, isPlayer);
		//是否需要目标
		m_bNeedTarget = (skill.m_targetType != 1);
		
		if ( m_FireObj == null || m_FireObj.IsDead() )
			return false ;
		
		if ( m_bNeedTarget )
		{
			if ( m_TargetObj == null || m_TargetObj.m_DrawObj == null )
				return false ;
		}
		
		return true;
	}

	public override void Destroy()
	{
		// Clears the projectile and hit effects, which only this class holds, before base.Destroy.
		if(m_FlyEffect !=null)
		{
			destoryEffect(ref m_FlyEffect);
		}
		if(m_HitEffect !=null)
		{
			destoryEffect(ref m_HitEffect);
		}
		base.Destroy();
	}
	
	#endregion

}
