/*
 * Casts a homing projectile from a monster at the monster's target using the Combo2 action. start
 * captures the target and queues the effect, and DoPaoBu begins the animation and the shared
 * m_Timer. OnPaoBu steps through the ESUB_STATE stages in order: CREATE_EFFECT, EFFECT_FLY,
 * DESTROY_FLY_EFFECT, DESTROY, END. It bails out to Destroy whenever the caster is gone or dead,
 * or the target is null or has no drawn object.
 */
using UnityEngine;
public class ObjEffect_222 : ObjEffect
	{
		/// <summary>
		/// The caster's gender, cast to int, picks the entry, and only indices 0 and 1 exist.
		/// </summary>
		private string[] m_EffectName = new string[]{"e_skill_fc_lj_022_tx","e_skill_fc_lj_022_tx"};
		private string[] m_HitEffectName = new string[]{"e_skill_fc_lj_hit_022_tx","e_skill_fc_lj_hit_022_tx"};
		private string[] m_FlyEffectName = new string[]{"e_skill_fc_lj_dps_022_tx","e_skill_fc_lj_dps_022_tx"};
		private ObjEffect_222.ESUB_STATE m_SubState;
		private EEffect m_HitEffect;
		private EEffect m_FlyEffect;
		private float m_FlySpeed = 12f;
		public ObjEffect_222()
		{
		}
		public ObjEffect_222(MyObj obj, MyObj targetObj)
		{
			this.m_FireObj = obj;
			this.m_TargetObj = targetObj;
		}
		public override void DoPaoBu()
		{
			new ObjActionCommand_Combo2(this.m_FireObj);
			this.m_Timer.Start();
		}
		public override void OnPaoBu()
		{
			// These checks are tested first on every tick, so losing the caster or the target's
			// drawn object ends the skill from any state.
			if (this.m_FireObj == null || this.m_FireObj.IsDead())
			{
				this.Destroy();
			}
			else if (this.m_TargetObj == null || this.m_TargetObj.m_DrawObj == null)
			{
				this.Destroy();
			}
			else if (this.m_SubState == ObjEffect_222.ESUB_STATE.CREATE_EFFECT)
			{
				this.m_FireObj.PointTo(this.m_TargetObj);
				this.CreateEffect();
				this.CreateFlyEffect();
				this.m_SubState = ObjEffect_222.ESUB_STATE.EFFECT_FLY;
			}
			else if (this.m_SubState == ObjEffect_222.ESUB_STATE.EFFECT_FLY)
			{
				// The target's collider position is read again on every tick, so a moving target
				// is followed. Arrival creates the hit effect and starts the first timed wait.
				if (this.FlyToTarget(this.m_FlyEffect, this.m_TargetObj.GetColliderPosition(), this.m_FlySpeed))
				{
					this.CreateHitEffect();
					this.m_SubState = ObjEffect_222.ESUB_STATE.DESTROY_FLY_EFFECT;
				}
			}
			else if (this.m_SubState == ObjEffect_222.ESUB_STATE.DESTROY_FLY_EFFECT)
			{
				if (this.m_Timer.TimePass(1f))
				{
					if (this.m_FlyEffect != null)
					{
						this.m_FlyEffect.Destroy();
						this.m_FlyEffect = null;
					}
					this.m_SubState = ObjEffect_222.ESUB_STATE.DESTROY;
				}
			}
			else if (this.m_SubState == ObjEffect_222.ESUB_STATE.DESTROY && this.m_Timer.TimePass(2f))
			{
				// END is set before Destroy. No branch handles END, so later ticks only run the
				// caster and target checks.
				this.m_SubState = ObjEffect_222.ESUB_STATE.END;
				this.Destroy();
			}
		}
		private float GetDistance(EEffect effect, Vector3 pos)
		{
			return Vector3.Distance(effect.m_Model.transform.position, pos);
		}
		private bool FlyToTarget(EEffect effect, Vector3 pos, float speed)
		{
			if (!this.m_StartWithEffect)
			{
				return true;
			}
			if (effect == null || effect.m_Model == null)
			{
				return false;
			}
			// Example: at 60 fps the step is about 0.0167 times 12, or 0.2. A projectile 0.15
			// units away counts as arrived instead of moving 0.2 and passing the point.
			if (this.GetDistance(effect, pos) < Mathf.Max(0.01f, Time.smoothDeltaTime * speed))
			{
				return true;
			}
			effect.m_Model.transform.LookAt(pos, Vector3.up);
			effect.m_Model.transform.Translate(0f, 0f, Mathf.Max(0.01f, speed * Time.smoothDeltaTime));
			return false;
		}
		public override void Destroy()
		{
			if (this.m_HitEffect != null)
			{
				this.m_HitEffect.Destroy();
				this.m_HitEffect = null;
			}
			if (this.m_FlyEffect != null)
			{
				this.m_FlyEffect.Destroy();
				this.m_FlyEffect = null;
			}
			base.Destroy();
		}
		private void CreateEffect()
		{
			if (!this.m_StartWithEffect)
			{
				return;
			}
			this.m_Effect = new EEffect(this.m_EffectName[(int)this.m_FireObj.GetGender()], this.m_FireObj);
			this.m_Effect.m_PosType = EFFECT_POS_TYPE.FOOT;
			this.m_Effect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
			this.m_Effect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
			this.m_Effect.Init();
		}
		private void CreateHitEffect()
		{
			if (!this.m_StartWithEffect)
			{
				return;
			}
			// Attached to the target as a child at its center, while the asset is still chosen by
			// the caster's gender.
			this.m_HitEffect = new EEffect(this.m_HitEffectName[(int)this.m_FireObj.GetGender()], this.m_TargetObj);
			this.m_HitEffect.m_PosType = EFFECT_POS_TYPE.CENTER;
			this.m_HitEffect.m_Direction = EFFECT_DIRECTION_TYPE.GROUND;
			this.m_HitEffect.m_Attach = EFFECT_ATTACH_TYPE.PARENT;
			this.m_HitEffect.Init();
		}
		private void CreateFlyEffect()
		{
			if (!this.m_StartWithEffect)
			{
				return;
			}
			this.m_FlyEffect = new EEffect(this.m_FlyEffectName[(int)this.m_FireObj.GetGender()], this.m_FireObj.GetPosition());
			this.m_FlyEffect.Init();
		}
		public override ObjEffect Clone()
		{
			return new ObjEffect_222();
		}
		public override bool start(bool withEffect)
		{
			base.start(withEffect);
			if (this.m_FireObj == null || this.m_FireObj.IsDead())
			{
				return false;
			}
			if ((this.m_FireObj as ObjMonster).m_Target == null)
			{
				return false;
			}
			// The target always comes from the monster at start, replacing whatever the
			// two-argument constructor stored.
			this.m_TargetObj = (this.m_FireObj as ObjMonster).m_Target;
			this.m_SubState = ObjEffect_222.ESUB_STATE.CREATE_EFFECT;
			new ObjActionCommond_PaoBu(this);
			return true;
		}
		private enum ESUB_STATE
		{
			CREATE_EFFECT,
			EFFECT_FLY,
			DESTROY_FLY_EFFECT,
			DESTROY,
			END
		}
	}
