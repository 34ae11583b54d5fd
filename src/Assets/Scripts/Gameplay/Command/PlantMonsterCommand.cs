/*
 * A delayed command. Its timer starts at construction, and each Tick returns FAIL until
 * TimePass(m_timeSpan) reports the span elapsed; it then stops the timer, calls m_Func with m_data
 * and completes.
 */
using System;
using UnityEngine;

// 播种怪物执行指令
public class PlantMonsterCommond : Commond
{
	private PlantMonsterFunc m_Func;
	private int m_timeSpan;
	private DataGeneral m_data;
	private ETimer m_timer;

	public PlantMonsterCommond(PlantMonsterFunc Func, int timeSpan, DataGeneral data)
	{
		m_Func = Func;
		m_timeSpan = timeSpan;
		m_data = data;
		m_timer = new ETimer();
		m_timer.Start();
		m_CommondType = COMMOND_TYPE.PLANT_MONSTER;
	}

	public override COMMOND_EXC_TYPE Excute()
	{
		if (m_timer.TimePass(m_timeSpan)) {
			m_timer.Stop();

			if (m_Func != null) {
				m_Func(m_data);
				return COMMOND_EXC_TYPE.EXC_TYPE_OK;
			}
		}
		return COMMOND_EXC_TYPE.EXC_TYPE_FAIL;
	}
}
