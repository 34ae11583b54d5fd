/*
 * Provides a lazily created singleton that owns one persistent "Forbid" object: a UIPanel with an
 * oversized BoxCollider and a background sprite. The ForbidOtherOperate overloads move that object
 * under a given parent, activate it and set GameInput's m_bIsForbidOther flag. Releasing
 * deactivates it and clears the flag. The gray overload also fills the sprite with a black "bg"
 * image, and the default-parent overload uses an object created under "UIRoot/Camera/Anchor" at
 * first access.
 */
using UnityEngine;

public class ForbidOperate
{
	//全局单一实例
	private static ForbidOperate m_Forbid = null;
	
	private ForbidOperate()
	{
		Init();
	}
	
	public static ForbidOperate Get()
	{
		if(m_Forbid == null)
		{
			m_Forbid = new ForbidOperate();
		}
		
		return m_Forbid;
	}
	
	private void Init()
	{
		// The default parent is made only if the anchor exists when Get is first called. Otherwise
		// m_DefaultParent stays null and forbidding through the two-bool overload does nothing.
		GameObject go = GameObject.Find("UIRoot/Camera/Anchor");
		
		if(go!=null)
		{
			m_DefaultParent = new GameObject();
			m_DefaultParent.name = "ForbidOperate";
			m_DefaultParent.transform.parent = go.transform;
			m_DefaultParent.transform.localPosition = new Vector3(0,0,-150);
			m_DefaultParent.transform.localScale = Vector3.one;
		}
		
		m_goForbid = new GameObject();
		// Kept across scene loads, so the blocker survives scene changes while its parent is
		// reassigned on each use.
		GameObject.DontDestroyOnLoad(m_goForbid);
		m_goForbid.name = "Forbid";
		m_goForbid.transform.localScale = Vector3.one;
		
		m_goForbid.AddComponent<UIPanel>();
		
		m_collider = m_goForbid.AddComponent<BoxCollider>();
		Vector3 center = m_collider.center;
		center.z = 2;  //在ui的前面
		m_collider.center = center;
		// Twice the screen size at creation time, so the collider covers the screen from a centred
		// parent; it is not recomputed if the screen size changes.
		m_collider.size = new Vector3(Screen.width*2,Screen.height*2,0);
		
		m_sprBg = NGUITools.AddWidget<UISprite>(m_goForbid);
		m_sprBg.atlas = null;
		m_sprBg.gameObject.transform.localScale = new Vector3(Screen.width*2,Screen.height*2,0);
		m_sprBg.gameObject.transform.localPosition = new Vector3(0,0,2);
	}
	//主要用于ui禁止操作
	public void ForbidOtherOperate(GameObject obj, bool isFobid)
	{
		m_sprBg.atlas = null;
		if(isFobid)
		{
			//这个obj是Panel的那个变量 通过这个变量得到所在的Camera
			if(obj!=null)
			{
				//防止层层向上的时候 gameobject的位置出错
				Vector3 temp = obj.transform.localPosition;
				obj.transform.localPosition = temp;
				m_goForbid.transform.parent = obj.transform;
				m_goForbid.transform.localPosition = Vector3.zero;
				m_goForbid.transform.localScale = Vector3.one;
				m_goForbid.SetActiveRecursively(true);
				GameInput.Get().m_bIsForbidOther = true;
				UICamera.selectedObject = null;
			}
		}
		else
		{
			m_goForbid.SetActiveRecursively(false);
			GameInput.Get().m_bIsForbidOther = false;
		}
	}
	
	private GameObject m_goForbid = null;
	
	private BoxCollider m_collider = null;
	
	private UISprite m_sprBg = null;
	
	private GameObject m_DefaultParent = null;
	
	private Color m_Color = Color.black;
	
	/// <summary>
	/// Uses the default anchor parent created in Init.
	/// </summary>
	public void ForbidOtherOperate(bool isFobid,bool isSetGray)
	{
		ForbidOtherOperate(m_DefaultParent,isFobid,isSetGray);
	}

	public void ForbidOtherOperate(GameObject obj, bool isFobid,bool isSetGray)
	{
		if(isFobid)
		{
			//这个obj是Panel的那个变量 通过这个变量得到所在的Camera
			if(obj!=null)
			{
				//防止层层向上的时候 gameobject的位置出错
				Vector3 temp = obj.transform.localPosition;
				obj.transform.localPosition = temp;
				m_goForbid.transform.parent = obj.transform;
				m_goForbid.transform.localPosition = Vector3.zero;
				m_goForbid.transform.localScale = Vector3.one;
				if(isSetGray)
				{
					//设置黑色背景
				    m_sprBg.atlas = GameUI.Get().m_PubBGAtlas;
					m_sprBg.spriteName = "bg";
					m_sprBg.color = m_Color;
				    m_sprBg.gameObject.transform.localScale = new Vector3(Screen.width*2,Screen.height*2,0);
				}
				
				m_goForbid.SetActiveRecursively(true);
				GameInput.Get().m_bIsForbidOther = true;
				UICamera.selectedObject = null;
			}
		}
		else
		{
			// Clearing the atlas removes the dark tint so a later plain block stays invisible.
			m_sprBg.atlas = null;
			m_goForbid.SetActiveRecursively(false);
			GameInput.Get().m_bIsForbidOther = false;
		}
	}
}
