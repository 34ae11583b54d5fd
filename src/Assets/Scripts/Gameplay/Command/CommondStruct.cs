/*
 * Concrete queue commands. Each sets its COMMOND_TYPE and is queued by the base constructor, and
 * its Excute result decides whether Tick removes it (OK) or retries it next Tick (FAIL).
 */
using System;
using UnityEngine;

public class DamageCommond : Commond
{
	public MyObj	m_AObj;
	public MyObj	m_HObj;

	public DamageCommond()
	{
		m_CommondType = COMMOND_TYPE.DAMAGE;
	}

	/// <summary>
	/// This always reports OK, so the command leaves the queue on its first Tick.
	/// </summary>
	public override COMMOND_EXC_TYPE Excute()
	{
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

public class DamageDisplayCommond : Commond
{
	public ObjMonster		m_Obj;
	public string			m_Display;
	public Color			m_Color;
	public eBloodLableMoveType	m_MoveType;

	public DamageDisplayCommond(ObjMonster obj, string display, Color color, eBloodLableMoveType type)
	{
		m_Obj = obj;
		m_Display = display;
		m_Color = color;
		m_MoveType = type;
		m_CommondType = COMMOND_TYPE.DAMAGE_DISPLAY;
	}

	/// <summary>
	/// A null monster counts as done. While BeAttackForBloodBar is true the label is held back with
	/// FAIL and retried each Tick until the flag clears.
	/// </summary>
	public override COMMOND_EXC_TYPE Excute()
	{
		if( m_Obj == null ) return COMMOND_EXC_TYPE.EXC_TYPE_OK;

		// 战斗时血条显示/绑定,不显示伤害
		if( ! m_Obj.BeAttackForBloodBar )
		{
			SystemRoleManager.Get().CreateBloodLable( m_Obj, m_Display, m_Color, m_MoveType );
			return COMMOND_EXC_TYPE.EXC_TYPE_OK;
		}

		return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
	}
}

// 读取命令
public class LoadCommond : Commond
{
	public LoadFunc m_LoadFunc;
	LoadFuncWithArg m_LoadFuncWithArg;
	object arg;

	public LoadCommond(LoadFunc Func)
	{
		m_LoadFunc = Func;
		m_CommondType = COMMOND_TYPE.LOAD;
	}
	public LoadCommond(LoadFuncWithArg Func, object arg)
	{
		m_LoadFuncWithArg = Func;
		this.arg = arg;
		m_CommondType = COMMOND_TYPE.LOAD;
	}

	/// <summary>
	/// Each constructor sets only one delegate; the no-argument one is checked first. With neither
	/// set the load completes at once. A false return keeps the command queued, so the delegate is
	/// called again next Tick.
	/// </summary>
	public override COMMOND_EXC_TYPE Excute()
	{
		if (m_LoadFunc != null) {
			if (!m_LoadFunc()) {
				return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
			}
		}
		else if (m_LoadFuncWithArg != null) {
			if (!m_LoadFuncWithArg(arg)) {
				return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
			}
		}
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}

public class LoadTaskCommond : Commond
{
	public LoadTaskFunc m_LoadTaskFunc;
	public TaskStruct ts;

	public LoadTaskCommond(LoadTaskFunc Func,TaskStruct ts1)
	{
		m_LoadTaskFunc = Func;
		ts = ts1;
		m_CommondType = COMMOND_TYPE.LOAD;
	}

	/// <summary>
	/// A false result keeps the command queued for another try, and a null delegate completes
	/// immediately.
	/// </summary>
	public override COMMOND_EXC_TYPE Excute()
	{
		if (m_LoadTaskFunc != null) {
			if( m_LoadTaskFunc(ts) == false )
			{	
				return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
			}
		}
		return COMMOND_EXC_TYPE.EXC_TYPE_OK;
	}
}
