/*
 * Tracks one buff on its owner. Start starts the timer and adds a buff UI entry. Tick lowers
 * timespan by one each time TimePass(1f) is true and stops the timer at zero. Destory removes the
 * UI entry.
 */
using System;
using UnityEngine;

public class BuffObj
{
	public int m_iBuffID;

	public int m_iType;

	public int m_iDisWhenDie = 1;

	public ETimer m_ETimer;

	public MyObj m_Owner;

	private int TotalTimeSpan;

	public int timespan;

	private ObjectNewBroad objbroad;

	/// <summary>
	/// Writing this sets both the remaining count and the stored total, so Reset can restore the
	/// full span later.
	/// </summary>
	public int m_TimeSpan
	{
		set
		{
			timespan = (TotalTimeSpan = value);
		}
	}

	public BuffObj(MyObj obj, int id, int type, int disWhenDie, int TimeSpan)
	{
		m_ETimer = new ETimer();
		m_Owner = obj;
		m_iBuffID = id;
		m_iType = type;
		m_iDisWhenDie = disWhenDie;
		m_TimeSpan = TimeSpan;
	}

	public void CallBack()
	{
	}

	public void EndCallBack()
	{
		Destory();
	}

	public void Start()
	{
		m_ETimer.Start();
		if (m_Owner.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
		{
			BufferBroad.Get().AddBuffUI(this);
		}
		else if ((bool)ObjectManager.Get().objectBroad && ObjectManager.Get().objectBroad.gameObject.active && (m_iType == 1 || m_iType == 2))
		{
			BufferBroad.Get().AddBuffUI(this);
		}
	}

	public void Reset()
	{
		m_ETimer.Stop();
		m_ETimer.Start();
		m_TimeSpan = TotalTimeSpan;
	}

	public void Destory()
	{
		if (m_Owner.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
		{
			BufferBroad.Get().DelBuffUI(this);
		}
		else if ((bool)ObjectManager.Get().objectBroad && ObjectManager.Get().objectBroad.gameObject.active)
		{
			BufferBroad.Get().DelBuffUI(this);
		}
	}

	public void Tick()
	{
		if (timespan > 0 && m_ETimer.TimePass(1f))
		{
			timespan--;
			if (timespan <= 0)
			{
				m_ETimer.Stop();
			}
		}
	}
}
