/*
 * Forwards clicks to subscribers. The no-argument click event takes priority; the sender event
 * fires only when the first has no subscribers.
 */
using UnityEngine;
/// <summary>
/// 设置按钮事件监听,挂接到相应的按钮物体对象上
/// </summary>
public class SystemSettingButtonMessage : MonoBehaviour 
{
	public event CallBack m_OnClickCallBack;
	
	public event CallBackWithSender m_OnClickCallBackWithSender;
	
	public event CallBack m_OnReleaseCallBack;
	
	void OnHover(bool isOver)
	{
	}
	
	void OnClick()
	{
		if(m_OnClickCallBack !=null)
		{
			m_OnClickCallBack();
		}
		else if(m_OnClickCallBackWithSender != null)
		{
			m_OnClickCallBackWithSender(this.gameObject);
		}
	}
		
	void OnDoublePressed()
	{
	}
	
}
