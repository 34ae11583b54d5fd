/*
 * Turns a skill request on a MyObj into a state change. Each ObjActionCommond subclass registers
 * with its object through AddActCmd when built. Its Excute checks IsCanExecute, switches the
 * object's state machine to one fixed eFSMStateTypeAlly state, then passes itself to ProcActCmd
 * and returns OK; when the check refuses it returns FAIL and changes nothing. These classes differ
 * only in that state. ChangeSceneFindPathCommond is of the other kind: a NextSceneCommond that is
 * queued at construction, runs once after a scene load, and resumes task guidance only when the
 * new scene is the task's map.
 */
using UnityEngine;

public class ObjActionCommond_HuanMieLuanWu : ObjActionCommond	// 47 - 幻灭乱舞	
{
	/// <summary>
	/// Building the command is also its registration with the object, so a null Obj throws a
	/// NullReferenceException on the AddActCmd call.
	/// </summary>
	public ObjActionCommond_HuanMieLuanWu(MyObj Obj)
	{
		m_Obj = Obj;
		m_Obj.AddActCmd(this);
	}

	/// <summary>
	/// The state change comes before ProcActCmd, so ProcActCmd always runs after the object has
	/// been asked to enter the skill state. A refused IsCanExecute exits before either call.
	/// </summary>
	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_SKILL_HuanMieLuanWu);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

public class ObjActionCommond_WuXiangMieSha : ObjActionCommond	// 48 - 无相灭绝	
{
	public ObjActionCommond_WuXiangMieSha(MyObj Obj)
	{
		m_Obj = Obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_SKILL_WuXiangMieSha);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

public class ObjActionCommond_TianDiBengHuai : ObjActionCommond	// 49 - 天地崩坏	
{
	public ObjActionCommond_TianDiBengHuai(MyObj Obj)
	{
		m_Obj = Obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_SKILL_TianDiBengHuai);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

public class ObjActionCommond_ShenHunJuJi : ObjActionCommond	// 50 - 神魂俱寂	
{
	public ObjActionCommond_ShenHunJuJi(MyObj Obj)
	{
		m_Obj = Obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_SKILL_ShenHunJuJi);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

public class ObjActionCommond_ZhuFaWuWo : ObjActionCommond	// 51 - 诛伐无我	
{
	public ObjActionCommond_ZhuFaWuWo(MyObj Obj)
	{
		m_Obj = Obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_SKILL_ZhuFaWuWo);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

public class ObjActionCommond_ZhuXingWuChang : ObjActionCommond	// 52 - 诸行无常	
{
	public ObjActionCommond_ZhuXingWuChang(MyObj Obj)
	{
		m_Obj = Obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_SKILL_ZhuXingWuChang);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

public class ObjActionCommond_JiuSiYiSheng : ObjActionCommond	// 53 - 九死一生	
{
	public ObjActionCommond_JiuSiYiSheng(MyObj Obj)
	{
		m_Obj = Obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_SKILL_JiuSiYiSheng);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

public class ObjActionCommond_YiLianTuoSheng : ObjActionCommond	// 54 - 易怜韆生	
{
	public ObjActionCommond_YiLianTuoSheng(MyObj Obj)
	{
		m_Obj = Obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_SKILL_YiLianTuoSheng);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

/// <summary>
/// From here the state constants lack the SKILL_ part used by the classes above, but the flow is
/// the same.
/// </summary>
public class ObjActionCommond_XuanHuJiShi : ObjActionCommond	// 39 - 玄狐极蚀	
{
	public ObjActionCommond_XuanHuJiShi(MyObj obj)
	{
		m_Obj = obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_XuanHuJiShi);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

public class ObjActionCommond_HanTianDongDi : ObjActionCommond	// 55 - 寒天冻地	
{
	public ObjActionCommond_HanTianDongDi(MyObj obj)
	{
		m_Obj = obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_HanTianDongDi);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

public class ObjActionCommond_XuanFengYingZhan : ObjActionCommond	// 56 - 旋风影斩	
{
	public ObjActionCommond_XuanFengYingZhan(MyObj obj)
	{
		m_Obj = obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_XuanFengYingZhan);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

public class ObjActionCommond_HaiNaTianDi : ObjActionCommond	// 57 - 海纳天地	
{
	public ObjActionCommond_HaiNaTianDi(MyObj obj)
	{
		m_Obj = obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_HaiNaTianDi);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

public class ObjActionCommond_NiePanZhiQu : ObjActionCommond	// 58 - 涅槃之曲	
{
	public ObjActionCommond_NiePanZhiQu(MyObj obj)
	{
		m_Obj = obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_NiePanZhiQu);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

/// <summary>
/// This class is spelled Command rather than Commond, but it derives from the same ObjActionCommond
/// base and follows the same steps.
/// </summary>
public class ObjActionCommand_HuiChun : ObjActionCommond	// 59 - 回春	
{
	public ObjActionCommand_HuiChun(MyObj obj)
	{
		m_Obj = obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_HuiChun);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

public class ObjActionCommand_YaoQianShu : ObjActionCommond	// 60 - 遥千树	
{
	public ObjActionCommand_YaoQianShu(MyObj obj)
	{
		m_Obj = obj;
		m_Obj.AddActCmd(this);
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (!IsCanExecute()) {
			return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
		}
		m_Obj.m_StateMac.ChangeState((int)eFSMStateTypeAlly.FSM_STATE_YaoQianShu);
		m_Obj.ProcActCmd(this);
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

// 切换场景时运行的命令

// 正在读取下张地图，任务路径指引（放在地图加载完成后）
public class ChangeSceneFindPathCommond : NextSceneCommond
{
	/// <summary>
	/// This is the task tracking section to resume. Its mapid selects the only scene in which
	/// Excute acts, and a null value makes Excute a no-op.
	/// </summary>
	public TaskTrackSection m_TTS;

	/// <summary>
	/// The NextSceneCommond base constructor runs first and already appends this object to
	/// NextSceneCommondManager's list, so creating it is enough to queue it.
	/// </summary>
	public ChangeSceneFindPathCommond(TaskTrackSection tts)
	{
		m_TTS = tts;
		m_CommondType = NEXTSCENE_COMMOND_TYPE.PATH_FIND;
	}

	/// <summary>
	/// NextSceneCommondManager.Excute calls this once and then removes the command whatever happens
	/// here. A scene mismatch therefore drops the guidance instead of deferring it.
	/// </summary>
	public override void Excute()
	{
		if (m_TTS != null)
		{
			if (GameMain.m_sGameMain.m_CurSceneID != m_TTS.mapid)	// 如果不是目标场景则跳过
			{
				return;
			}

			// With m_CurSceneID 12 and mapid 12 the task link runs; with mapid 15 the early return
			// has already ended the call.
			TaskLink.Task(m_TTS);
		}
	}
}
