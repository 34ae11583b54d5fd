/*
 * Whenever one of these buttons is enabled or disabled, the manager recomputes button positions.
 */
using UnityEngine;

public class LittleButton : MonoBehaviour {

    public LittleButManager.TYPE m_eType;

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnEnable()
    {
        LittleButManager.Get().UpdatePosition();
    }

    void OnDisable()
    {
        LittleButManager.Get().UpdatePosition();
    }
}
