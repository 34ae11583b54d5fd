/*
 * Serves as the base behaviour for popup boxes. Awake registers each instance in PopboxMgr's list.
 * Tick counts m_TimeSpan down once per TimePass(1) report and calls TimeEndCallBack at zero;
 * TimeStart(3), for example, fires it after three reports. Sets and Clear reset the timer, the
 * callbacks and the input block, which subclasses extend.
 */
using UnityEngine;

public class PopboxBase : MonoBehaviour 
{
	public int m_TimeSpan = 0; //等时间经过的总时间

	public ETimer m_Timer = new ETimer();

	//是否选中
	public bool m_bIsChecked = false;
	
	public Func1 m_Func1 = null;
	public Func2 m_Func2 = null;
	
	void Awake()
	{
		PopboxMgr.Get().m_List.Add(this);
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// 每秒
	/// </summary>
	public void Tick()
	{
		// A span of zero or less never counts down, so TimeStart(0) never reaches the callback.
		if (m_TimeSpan >0)	//没计成功，必须启动了，并且时间到了，才继续
		{
			if(m_Timer.TimePass(1))
			{
				m_TimeSpan--;
				if(m_TimeSpan == 0)
				{
					m_Timer.Stop();
					TimeEndCallBack();
				}
			}
		}
	}
	
	public virtual void TimeEndCallBack()
	{
		
	}
	
	public void TimeStart(int timeSpan)
	{
		m_TimeSpan = timeSpan;
		m_Timer.Start();
	}
	
	public void ForbidOtherOperate(bool isForbid)
	{
		if(isForbid)
		{
			// The cast requires a BoxCollider on this object; it is resized to cover the screen.
			BoxCollider col = (BoxCollider)gameObject.collider;
			col.size = new Vector3(Screen.width,Screen.height,0);
			GameInput.Get().m_bIsForbidOther = true;
			UICamera.selectedObject = null;
		}
		else
		{
			GameInput.Get().m_bIsForbidOther = false;
		}
	}
	
	public void OnActivate(bool isActive)
	{
		m_bIsChecked = isActive;
	}
	
	//设置Popbox的所有信息
	public virtual void Sets(Deploy deploy)
	{
		Clear();
	}
	
	public virtual void Clear()
	{
		ForbidOtherOperate(false);
		m_TimeSpan = 0;
		m_Timer.Stop();
		m_Func1 = null;
		m_Func2 = null;
	}
	
	public virtual void Event1()
	{
		
	}
	
	public virtual void Event2()
	{
		
	}
}
