/*
 * Popup that destroys itself. Each frame it picks its target, the parent or else itself, and
 * destroys its own object if the target is inactive, on any left mouse press or hold, or, with
 * delWhenMove set, once the UI pointer stops hitting the target. A double press also destroys it.
 */
using UnityEngine;

public class DestoryMyself : MonoBehaviour 
{
	public GameObject target;
	Vector3 mouseDown;
	
	public bool delWhenMove = true;
	
	void Start () 
	{
	}
	
	void OnDoublePressed(bool pressed)
	{
		DestroyImmediate(gameObject);
	}
	
	void Update ()
	{
		if(target == null)
		{
			if(transform.parent != null)
			{
				target = transform.parent.gameObject;
			}
			else
			{
				target = gameObject;
			}
		}
		
		if(!target.active)
		{
			DestroyImmediate(gameObject);
		}
		else 
		{
			if(Input.GetMouseButtonDown(0))
		    {
		        mouseDown = Input.mousePosition;
				DestroyImmediate(gameObject);
		    }
		    else if (Input.GetMouseButton(0))
		    {
				DestroyImmediate(gameObject);
		    }
		    else if (Input.GetMouseButtonUp(0))
		    {
				if(mouseDown != Input.mousePosition)
				{
					DestroyImmediate(gameObject);
				}
				
			}
			else if(delWhenMove)
			{	
				if(UICamera.lastHit.collider == null || UICamera.lastHit.collider.gameObject != target)
				{
					DestroyImmediate(gameObject);
				}
			}
			else if(Input.anyKeyDown)
			{
				// With delWhenMove off, a key press destroys only an object named bagdianjicaidan.
				if(gameObject.name == "bagdianjicaidan")
				{
					DestroyImmediate(gameObject);	
				}
			}
		}
	}
	
	
}
