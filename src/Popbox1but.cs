/*
 * Routes a click by name: "Button(center)" fires Event1 on the one-button popup, "Button(leftOk)"
 * and "Button(cancel)" fire Event1 and Event2 on the two-button popup, and "Button(close)"
 * deactivates its parent.
 */
using UnityEngine;

public class Popbox1but : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		if(this.gameObject.name =="Button(center)")
		{
			Popbox1Manager.Get().m_broad.Event1();
		}
		else if(this.gameObject.name =="Button(leftOk)")
		{
			Popbox2Manager.Get().m_broad.Event1();
		}
		else if(this.gameObject.name =="Button(cancel)")
		{
			Popbox2Manager.Get().m_broad.Event2();
		}
		else if(this.gameObject.name =="Button(close)")
		{
			this.transform.parent.gameObject.SetActiveRecursively(false);
		}
					
	}
}
