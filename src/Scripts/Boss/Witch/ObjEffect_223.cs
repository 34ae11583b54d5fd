/*
 * Plays a cast-only skill with no projectile. start checks only that the caster is alive, and
 * DoPaoBu starts the Combo2 action and m_Timer. OnPaoBu faces the caster toward m_TargetObj,
 * spawns the cast effect at its feet, and then waits on the timer before destroying the skill.
 */
using UnityEngine;
public class ObjEffect_223 : ObjEffect
	{
		private string[] m_EffectName = new string[]{"e_skill_fc_lj_023_tx","e_skill_fc_lj_023_tx"};
		private ObjEffect_223.ESUB_STATE m_SubState;
		public ObjEffect_223()
		{
		}
		/// <summary>
		/// Takes only the caster, because m_TargetObj is not set here or in start.
		/// </summary>
		public ObjEffect_223(MyObj obj)
		{
			this.m_FireObj = obj;
		}
		public override void DoPaoBu()
		{
			new ObjActionCommand_Combo2(this.m_FireObj);
			this.m_Timer.Start();
		}
		public override void OnPaoBu()
		{
			if (this.m_FireObj == null || this.m_FireObj.IsDead())
			{
				this.Destroy();
			}
			else if (this.m_SubState == ObjEffect_223.ESUB_STATE.CREATE_EFFECT)
			{
				this.m_FireObj.PointTo(this.m_TargetObj);
				this.CreateEffect();
				this.m_SubState = ObjEffect_223.ESUB_STATE.DESTROY;
			}
			else if (this.m_SubState == ObjEffect_223.ESUB_STATE.DESTROY && this.m_Timer.TimePass(3f))
			{
				// Reached once TimePass(3f) holds. No target check runs in this skill, so only a
				// missing or dead caster ends it early.
				this.m_SubState = ObjEffect_223.ESUB_STATE.END;
				this.Destroy();
			}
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
		public override ObjEffect Clone()
		{
			return new ObjEffect_223();
		}
		public override bool start(bool withEffect)
		{
			base.start(withEffect);
			if (this.m_FireObj == null || this.m_FireObj.IsDead())
			{
				return false;
			}
			this.m_SubState = ObjEffect_223.ESUB_STATE.CREATE_EFFECT;
			new ObjActionCommond_PaoBu(this);
			return true;
		}
		private enum ESUB_STATE
		{
			CREATE_EFFECT,
			DESTROY,
			END
		}
	}
