/*
 * Implements an on/off slider. Dragging moves target along a plane fixed at press time, clamped
 * between leftPosition and rightPosition, and the background sprite tracks which half the knob is
 * in. On release the knob snaps to the nearer end: left sets toggle true, right sets it false.
 * Release, leftClick and rightClick report toggle through m_CallBackWithBool; SetToggle alone does
 * not.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to an object and linking another to the 'target' field will make it draggable in the specified direction.
/// </summary>
public class MyUIDragObject : IgnoreTimeScale
{
	public Transform target; //拖拽目标
	
	public Vector3 scale = Vector3.one; 
	
	public float leftPosition = -10; //相对于该物体初始位置的左端点位置
	
	public float rightPosition = 10; //相对于该物体初始位置的右端点位置
	
	public bool toggle = true; //当前值
	
	bool    mPressed = false;
	float   mScroll = 0f;
	Bounds  mBounds;
	
	Plane   mPlane = new Plane();
	Vector3 mLastPos = new Vector3();
	UIPanel mPanel;
	
	Vector3 mMomentum = Vector3.zero; //惯性参数
	
	//这个按钮的背景背景
	public UISprite mBackground;
	
	//这个按钮MyUIDragObject用以传值的回调函数
	public event CallBackWithBool m_CallBackWithBool;
	
	//FindPanel 方法:
	void FindPanel ()
	{
		// Until this runs, mPanel is null and OnPress builds its drag plane from the camera's
		// rotation.
		mPanel = (target != null) ? UIPanel.Find(target.transform, true) : null;
	}
	
	//点击切换到左边
	public void leftClick()
	{
		SetToggle(true);
		// The callback fires even when SetToggle found the value unchanged.
		if (m_CallBackWithBool != null) 
		{
			m_CallBackWithBool(toggle);
		}
	}
	
	//点击切换到右边
	public void rightClick()
	{
		SetToggle(false);
		if (m_CallBackWithBool != null) 
		{
			m_CallBackWithBool(toggle);
		}
	}
	
	/// <summary>
	///OnPress 方法:物体被手指触碰的时候统计位置信息用于拖拽
	/// </summary>
	void OnPress (bool pressed)
	{
		if (target != null)
		{
			mPressed = pressed;
			
			if (pressed)
			{
				mMomentum = Vector3.zero;
				
				// A SpringPosition on the target is disabled so it does not move the target during
				// the drag.
				SpringPosition sp = target.GetComponent<SpringPosition>();
				if (sp != null) sp.enabled = false;
				
				mLastPos = UICamera.lastHit.point;
				Transform trans = UICamera.currentCamera.transform;
				// OnDrag raycasts onto this plane, which faces the panel or camera and passes
				// through the hit point, to turn finger motion into world offsets.
				mPlane = new Plane((mPanel != null ? mPanel.cachedTransform.rotation : trans.rotation) * Vector3.back, mLastPos);
			}
			
			if (!pressed)
			{
				//当移动到中点右边的时候，会变成off
				if(target.localPosition.x > Mathf.Lerp(leftPosition,rightPosition,0.5f))
				{
					target.localPosition = new Vector3(rightPosition,target.localPosition.y,target.localPosition.z);
					toggle = false;
				}
				//当移动到中点左边的时候，会变成on
				else
				{
					target.localPosition = new Vector3(leftPosition,target.localPosition.y,target.localPosition.z);
					toggle = true;
				}
				if (m_CallBackWithBool != null) 
				{
					m_CallBackWithBool(toggle);
				}
			}
		}
	}
	
	///
	/// 设置按钮的当前的toggle值
	/// 
	public void SetToggle(bool value)
	{
		// The same value causes no knob or sprite change.
		if(toggle != value)
		{
			//当设置为当前toggle为true的时候，会变成on
			if(value)
			{
				target.localPosition = new Vector3(leftPosition, target.localPosition.y, target.localPosition.z);
				mBackground.spriteName = "on (1)";
				mBackground.MakePixelPerfect();
			}
			//当设置为当前toggle为false的时候，会变成off
			else
			{
				target.localPosition = new Vector3(rightPosition,target.localPosition.y,target.localPosition.z);
				mBackground.spriteName = "off (2)";
				mBackground.MakePixelPerfect();
			}
			toggle = value;
		}
	}
	
	/// <summary>
	/// OnDrag 方法:拖动的时候，判断移动方向，并且进行移动
	/// </summary>
	void OnDrag (Vector2 delta)
	{
		if (target != null)
		{
			Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.lastTouchPosition);
			float dist = 0f;
			
			if (mPlane.Raycast(ray, out dist))
			{
				Vector3 currentPos = ray.GetPoint(dist);
				Vector3 offset = currentPos - mLastPos;
				mLastPos = currentPos;
				
				// The offset is scaled per local axis, so a scale of (1,0,0) keeps only movement
				// along the target's local x.
				if (offset.x != 0f || offset.y != 0f)
				{
					offset = target.InverseTransformDirection(offset);
					offset.Scale(scale);
					offset = target.TransformDirection(offset);
				}
				
				Vector3 localPos = target.InverseTransformPoint(target.position  + offset);
				
				//滑动左边不动
				if (target.localPosition.x + localPos.x< leftPosition)
				{
					target.localPosition = new Vector3(leftPosition, target.localPosition.y, target.localPosition.z);
				}
				//滑动右边不动
				else if (target.localPosition.x + localPos.x> rightPosition)
				{
					target.localPosition = new Vector3(rightPosition, target.localPosition.y, target.localPosition.z);
				}
				else
				{
					target.localPosition += localPos;
				}
				// The background already shows the state the knob would snap to on release.
				if(target.localPosition.x > Mathf.Lerp(leftPosition,rightPosition,0.5f))
				{
					mBackground.spriteName = "off (2)";
					mBackground.MakePixelPerfect();
				}
				else
				{
					mBackground.spriteName = "on (1)";
					mBackground.MakePixelPerfect();
				}
			}
		}
	}
	
	//惯性移动;
	void LateUpdate ()
	{
		float delta = UpdateRealTimeDelta();
		
		if (target == null) 
		{
			return;
		}
		
		// While the press lasts, the spring is held off every frame and mScroll is cleared.
		if (mPressed)
		{
			SpringPosition sp = target.GetComponent<SpringPosition>();
			if (sp != null) sp.enabled = false;
			mScroll = 0f;
		}
		else
		{
			mMomentum += scale * (-mScroll * 0.05f);
			mScroll = NGUIMath.SpringLerp(mScroll, 0f, 20f, delta);
			mScroll = 0f;
		}
	}
}
