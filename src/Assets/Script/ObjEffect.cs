/*
 * Base type for effect objects, plus a static table of prototype effects keyed by ID text. The
 * constructor registers ZhanLi, PaoBu and SiWang action states, enters ZhanLi and creates the
 * timer. Logic expires the object after m_LiveTime and keeps m_TargetPos on the target.
 * RegObjEffect fills m_ObjEffectFac once, and GetObjEffectByID turns a spell ID into a key and
 * returns a fresh Clone of the matching prototype. Destroy removes the visual and may hand a
 * skill-moving caster back to a PaoBu or JingJie command.
 */
using UnityEngine;
using System.Collections;

public class ObjEffect : MyObj	
{
	/// <summary>
	/// The shared table is created the first time any effect is constructed. RegObjEffect relies on
	/// this: its first new ObjEffect_... call runs this constructor before any Add.
	/// </summary>
	public ObjEffect()
	{
		m_Type = OBJ_TYPE.OBJ_TYPE_EFFECT;

		ActionState_ZhanLi s1 = new ActionState_ZhanLi(this);
		m_StateMac.RegState(s1);
		
		ActionState_PaoBu s2 = new ActionState_PaoBu(this);
		m_StateMac.RegState(s2);
		
		ActionState_SiWang s3 = new ActionState_SiWang(this);
		m_StateMac.RegState(s3);
		
		m_StateMac.ChangeState((int)OBJ_ACTION.OBJ_STATE_ZHAN_LI);
		m_Timer = new ETimer();
		
		if(m_ObjEffectFac == null)
		{
			m_ObjEffectFac = new Hashtable();
		}
	}
	
	public override void Logic()
	{
		// m_LiveTime defaults to -1, which turns this check off. A positive value destroys the
		// object once the timer reports that much time has passed.
		if(m_LiveTime > 0 && m_Timer != null && m_Timer.TimePass(m_LiveTime))
		{
			Destroy();
		}
		
		if(m_TargetObj != null)
		{
			// Copied on every tick, so m_TargetPos follows a moving target.
			m_TargetPos = m_TargetObj.m_CPos;
		}
	}

	public void SetObj(ObjMonster Obj)
	{
		m_TargetObj = Obj;
	}
	
	public float GetDistance(Vector3 Pos)
	{
		return 0;
	}
	
	public override void DoPaoBu()
	{
		SetNextAction("jc_pao_bu",1,(int)EACT_ACTION_MODE.ACT_MODE_ONCE);
	}
	
	public override void OnPaoBu()
	{
		// A once-mode action that has finished ends the effect before any movement is tried.
		if (m_CurrentAction.m_ActMode == (int)EACT_ACTION_MODE.ACT_MODE_ONCE && m_CurrentAction.m_IsOver)
		{
			Destroy();
			return;
		}
		
		// TYPE_POS effects stay where they are. Every other type moves by m_Speed on each call and
		// is destroyed once GetDistance to m_TargetPos is below 0.01.
		if(m_EffectType == EffectType.TYPE_POS)
		{
		}
		else
		{
			Walk();
			
			if(GetDistance (m_TargetPos) < 0.01f)
			{
				Destroy();
			}
			
		}
		
	}
	
	public override void Walk()
	{
		m_DrawObj.Move(m_Speed);
	}
	
	public override void Destroy()
	{
		// Set to null afterwards so that a later Destroy skips it.
		if (m_Effect != null)
		{
			m_Effect.Destroy();
			m_Effect = null;
		}
		// This applies only when both this effect and the living caster carry the skill-move flag.
		// It clears the caster's flag, then issues PaoBu if the caster, read as ObjMonster, still
		// has waypoints, or JingJie if it has none.
		if(null != m_FireObj && !m_FireObj.IsDead() && m_bSkillMove && m_FireObj.m_bSkillMove)
		{
			m_FireObj.SetSkillMove(false);
			if((m_FireObj as ObjMonster).m_WayPointList.Count > 0)
			{
				new ObjActionCommond_PaoBu(m_FireObj);
			}
			else
			{
				new ObjActionCommond_JingJie(m_FireObj);
			}
		}
		
		base.Destroy();
	}
	
	public virtual bool start()
	{
		return start(true);
	}
	
	/// <summary>
	/// m_FireObj must be set before this call because it is dereferenced. Visuals are forced off
	/// for an OBJ_TYPE_OTHER caster whose model is hidden. The base always returns false; overrides
	/// call it first and then return their own result.
	/// </summary>
	public virtual bool start(bool withEffect)
	{
		m_StartWithEffect = withEffect;
		
		if(m_FireObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER && !m_FireObj.IsModelVisible())
		{
			m_StartWithEffect = false;
		}
		return false;
	}
	
	/// <summary>
	/// Overrides return a new instance of their own type and copy no fields, so caster and target
	/// must be set on the clone.
	/// </summary>
	public virtual ObjEffect Clone()
	{
		return null;
	}
	
	public void setFireObj(MyObj Obj)
	{
		m_FireObj = Obj;
	}
	
	public void setTargetObj(MyObj Obj)
	{
		m_TargetObj = Obj;
	}
	
	public static ObjEffect GetObjEffectByID(int ID)
	{
		// Integer division drops the remainder, so every ID with the same quotient maps to the
		// same key. This throws if no ObjEffect has been constructed yet, because the table is
		// still null, and it returns null for an unknown key.
		ID = ID / SkillManager.Get().m_skillspellLengthx;
		if(m_ObjEffectFac.ContainsKey(ID.ToString()))
		{
			return (m_ObjEffectFac[ID.ToString()] as ObjEffect).Clone();
		}
		
		return null;
	}
	
	/// <summary>
	/// Hashtable.Add throws on a duplicate key, so a second call fails at the first entry. Keys
	/// 80003 and 80004 reuse the 8001 and 8002 types.
	/// </summary>
	public static void RegObjEffect()
	{
		ObjEffect Effect = null;
		
		Effect = new ObjEffect_HanTianDongDi();
		m_ObjEffectFac.Add("21001",Effect);
		
		Effect = new ObjEffect_XuanFengYingZhan();
		m_ObjEffectFac.Add("21002",Effect);
		
		Effect = new ObjEffect_NuChiQiXin();
		m_ObjEffectFac.Add("21003",Effect);
		
		Effect = new ObjEffect_HaiNaTianDi();
		m_ObjEffectFac.Add("21004",Effect);
		
		Effect = new ObjEffect_JiuSiYiSheng();
		m_ObjEffectFac.Add("21005",Effect);
		
		Effect = new ObjEffect_NiePanZhiQu();
		m_ObjEffectFac.Add("21006",Effect);
		
		Effect = new ObjEffect_CangLeiPo();
		m_ObjEffectFac.Add("22001",Effect);
		
		Effect = new ObjEffect_JiuTianLeiDong();
		m_ObjEffectFac.Add("22002",Effect);
		
		Effect = new ObjEffect_YuJianShu();
		m_ObjEffectFac.Add("22003",Effect);
		
		Effect = new ObjEffect_TianRenHeYi();
		m_ObjEffectFac.Add("22004",Effect);
		
		Effect = new ObjEffect_DianYao();
		m_ObjEffectFac.Add("22005",Effect);
		
		Effect = new ObjEffect_SanJieLunHui();
		m_ObjEffectFac.Add("22006",Effect);
		
		Effect = new ObjEffect_011();
		m_ObjEffectFac.Add("11011",Effect);
		
		Effect = new ObjEffect_021();
		m_ObjEffectFac.Add("11021",Effect);
		
		Effect = new ObjEffect_031();
		m_ObjEffectFac.Add("11031",Effect);
		
		Effect = new ObjEffect_012();
		m_ObjEffectFac.Add("11012",Effect);
		
		Effect = new ObjEffect_022();
		m_ObjEffectFac.Add("11022",Effect);
		
		Effect = new ObjEffect_032();
		m_ObjEffectFac.Add("11032",Effect);
		
		Effect = new ObjEffect_013();
		m_ObjEffectFac.Add("11013",Effect);
		
		Effect = new ObjEffect_023();
		m_ObjEffectFac.Add("11023",Effect);
		
		Effect = new ObjEffect_033();
		m_ObjEffectFac.Add("11033",Effect);
		
		Effect = new ObjEffect_211();
		m_ObjEffectFac.Add("12011",Effect);
		
		Effect = new ObjEffect_221();
		m_ObjEffectFac.Add("12021",Effect);
		
		Effect = new ObjEffect_231();
		m_ObjEffectFac.Add("12031",Effect);
		
		Effect = new ObjEffect_212();
		m_ObjEffectFac.Add("12012",Effect);
		
		Effect = new ObjEffect_222();
		m_ObjEffectFac.Add("12022",Effect);
		
		Effect = new ObjEffect_232();
		m_ObjEffectFac.Add("12032",Effect);
		
		Effect = new ObjEffect_213();
		m_ObjEffectFac.Add("12013",Effect);
		
		Effect = new ObjEffect_223();
		m_ObjEffectFac.Add("12023",Effect);
		
		Effect = new ObjEffect_233();
		m_ObjEffectFac.Add("12033",Effect);
		
		Effect = new ObjEffect_8001();
		m_ObjEffectFac.Add("80001",Effect);
		
		Effect = new ObjEffect_8002();
		m_ObjEffectFac.Add("80002",Effect);
		
		Effect = new ObjEffect_8001();
		m_ObjEffectFac.Add("80003",Effect);
		
		Effect = new ObjEffect_8002();
		m_ObjEffectFac.Add("80004",Effect);
		
		Effect = new ObjEffect_LevelUp();
		m_ObjEffectFac.Add("999",Effect);
		
		// Only the stored prototypes are marked; clones from GetObjEffectByID are not touched
		// here.
		foreach(ObjEffect e in m_ObjEffectFac.Values)
		{
			e.m_bDestroyOnClear = false;
		}
	}
		
	public float m_LiveTime = -1f;
	public MyObj m_TargetObj = null;
	public MyObj m_FireObj = null;
	public Vector3 m_TargetPos = new Vector3();
	public EffectPlayType m_PlayMode;
	public EffectState m_State;
	public EffectType m_EffectType;
	public Vector3 m_Speed = new Vector3();
	public EEffect m_Effect = null;
	/// <summary>
	/// Destroy checks this flag together with the caster's own flag before releasing the caster's
	/// skill movement.
	/// </summary>
	public bool m_bSkillMove = false;
	
	/// <summary>
	/// One table shared by every instance. It holds prototypes only, and callers receive clones.
	/// </summary>
	public static Hashtable m_ObjEffectFac = null;
	
	/// <summary>
	/// Set in start and read by subclass visual creators. When it is false, no visual is spawned.
	/// </summary>
	protected bool m_StartWithEffect;
}
