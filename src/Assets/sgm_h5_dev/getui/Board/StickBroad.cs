/*
 * Registers with StickManager and starts hidden. Each frame it hides the stick when no touch
 * remains, the mouse is released or the tracked touch ends.
 */
using UnityEngine;

public class StickBroad : MonoBehaviour {
    /// <summary>
    /// -1 means no touch is tracked; otherwise it is used as the index for Input.GetTouch.
    /// </summary>
    public int touchid = -1;
	// Use this for initialization
	void Start () {
		StickManager.Get().m_stickBroad = this;
		gameObject.SetActiveRecursively(false);
		transform.localScale = Vector3.zero;
	}

	void Update () {
	    if( Input.touchCount == 0 || Input.GetMouseButtonUp(0) 
            || (touchid!=-1 && Input.touchCount>touchid && Input.GetTouch(touchid).phase == TouchPhase.Ended ) )
	    {
            touchid = -1;
		    StickManager.Get().Show(false);
	    }
	}
}
