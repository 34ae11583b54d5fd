using UnityEngine;

// The UI is laid out for a 960x640 screen; on a narrower one the anchor shrinks so nothing falls off the sides.
public class AutoFitScreen : MonoBehaviour
{
	const float DesignAspect = 960f / 640f;

	void Start()
	{
		float aspect = (float)Screen.width / Screen.height;
		float scale = aspect < DesignAspect ? aspect / DesignAspect : 1f;
		transform.localScale = new Vector3(scale, scale, 1f);
	}
}
