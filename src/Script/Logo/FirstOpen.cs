//第一次打开个按钮的放段动画脚本，实现放大-缩小-移动

using UnityEngine;

public class FirstOpen : MonoBehaviour 
{
	/// <summary>
	/// Set by Play and read by the later tween callbacks, after the first frame of the animation.
	/// </summary>
	ModuleCell m_TargetCell = null;
	
	private void Start () 
	{
	
	}
	
	private void Update () 
	{
	
	}
	
	//放大-缩小-移动
	public void Play(ModuleCell targetCell)
	{
		m_TargetCell = targetCell;
		// Each tween names the next step in callWhenFinished on this object: scale by 2, then by
		// 0.5 back to the start size, then move. Each step takes 0.5 s.
		TweenScale tween = TweenScale.Begin(gameObject, 0.5f, transform.localScale * 2.0f);	//放大
        tween.callWhenFinished = "FinishMagnify";
        tween.eventReceiver = gameObject;
	}
	
	void FinishMagnify()
	{
		TweenScale tween = TweenScale.Begin(gameObject, 0.5f, transform.localScale * 0.5f);	//缩小
        tween.callWhenFinished = "FinishLessen";
        tween.eventReceiver = gameObject;
	}
	
	void FinishLessen()
	{
		//移动
		Vector3 targetPos = m_TargetCell.transform.localPosition + new Vector3(0.0f, 0.0f, -5.0f);//摸块
		// The target is the cell's local position moved -5 on z, so this object travels in front
		// of the cell.
		TweenPosition tween  = TweenPosition.Begin(gameObject, 0.5f, targetPos);
       	tween.callWhenFinished = "ReachTargetPosition";
        tween.eventReceiver = gameObject;
	}
	
	void ReachTargetPosition()
	{
		if(m_TargetCell != null)
		{
			// A top cell is only activated and reset to scale one; any other cell is opened
			// through Open.
			if(m_TargetCell.m_IsTop)
			{
				m_TargetCell.gameObject.SetActiveRecursively(true);
				m_TargetCell.transform.localScale = Vector3.one;
			}
			else
			{
				m_TargetCell.Open();	
			}	
		}		
		
		// Destroying is deferred to the end of the frame, so m_TargetCell is still readable for
		// the Delete call.
		GameObject.Destroy(gameObject);
		FirstOpenManager.Get().Delete(m_TargetCell);
	}
}
