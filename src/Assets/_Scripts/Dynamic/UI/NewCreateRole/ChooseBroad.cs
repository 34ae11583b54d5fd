/*
 * Input handler shared by the character-creation buttons. Each instance picks its behaviour from
 * its GameObject name and forwards it to CreateRoleManager. The rotation buttons set ispressed in
 * OnPress, and Update then turns the model while the left mouse button is held.
 */
using UnityEngine;

public class ChooseBroad : MonoBehaviour 
{
	private UICheckbox m_Cb;
	private bool ispressed = false;
	private Vector3 rotateV3 = new Vector3(0,30,0);
	private ETimer eTimer = new ETimer();
	private float rotateintervals = 0.005f;
	// Use this for initialization
	void Start () 
	{
		m_Cb = gameObject.GetComponent<UICheckbox>();
	}
	
	// Update is called once per frame
	void Update () {
		// Holding the button rotates by rotateV3 * 0.05, which is (0, 1.5, 0), negated for
		// CClockwise. It rotates once on mouse down, then again each time rotateintervals passes,
		// restarting the timer each time. Releasing the button stops the timer and clears
		// ispressed.
		if(ispressed)
		{
			if(gameObject.name == "Clockwise Button")
			{
				if(Input.GetKeyDown(KeyCode.Mouse0))
				{
					eTimer.Start();
					CreateRoleManager.Get().RotateModel(rotateV3 *0.05f);
				}
				else if(Input.GetKeyUp(KeyCode.Mouse0))
				{
					eTimer.Stop();
					ispressed = false;
				}
				
				if(Input.GetKey(KeyCode.Mouse0))
				{
					if(eTimer.TimePass(rotateintervals))
					{
						eTimer.Stop();
						CreateRoleManager.Get().RotateModel(rotateV3 *0.05f);
						eTimer.Start();
					}
				}
			}
			else if(gameObject.name == "CClockwise Button")
			{
				if(Input.GetKeyDown(KeyCode.Mouse0))
				{
					eTimer.Start();
					CreateRoleManager.Get().RotateModel(-rotateV3 *0.05f);
				}
				else if(Input.GetKeyUp(KeyCode.Mouse0))
				{
					eTimer.Stop();
					ispressed = false;
				}
				
				if(Input.GetKey(KeyCode.Mouse0))
				{
					if(eTimer.TimePass(rotateintervals))
					{
						eTimer.Stop();
						CreateRoleManager.Get().RotateModel(-rotateV3 *0.05f);
						eTimer.Start();
					}
				}
			}
		}
	}
	
	void OnClick()
	{
		if(gameObject.name == "Enter Button")
		{
			CreateRoleManager.Get().SendEnterMap();
		}
		else if(gameObject.name == "Start Button")
		{
			CreateRoleManager.Get().Commit();
		}
		else if(gameObject.name == "Login Button")
		{
		}		
		
		if(gameObject.name == "RandomName Button")
		{
			CreateRoleManager.Get().SendRandomNameMsg();
		}
		else if(m_Cb != null)
		{
			// Head choices only apply when a UICheckbox is on this object. The first SetChoice
			// argument is 0 for the nan names and 1 for the nv names; the second is 0 for xingzhe
			// and 1 for fashi.
			if(gameObject.name == "headxingzhenan")
			{
				CreateRoleManager.Get().SetChoice(0,0);
			}
			else if(gameObject.name == "headxingzhenv")
			{
				CreateRoleManager.Get().SetChoice(1,0);
			}
			else if(gameObject.name == "headfashinan")
			{
				CreateRoleManager.Get().SetChoice(0,1);
			}
			else if(gameObject.name == "headfashinv")
			{
				CreateRoleManager.Get().SetChoice(1,1);
			}
		}
	}
	
	void OnPress()
	{
		if(gameObject.name == "Clockwise Button")
		{
			ispressed = true;
		}
		else if(gameObject.name == "CClockwise Button")
		{
			ispressed = true;
		}
	}
}
