using UnityEngine;

// The drop-down of the minimap button: a click opens its list (mChild) or closes it; on closing it tells the
// button's other scripts (MainMap turns its arrow back with MapReset).
public class UIMyPopupList : MonoBehaviour
{
	// Made when the list opens, not part of the prefab.
	[System.NonSerialized]
	public GameObject mChild;

	void OnClick()
	{
		if (mChild == null)
		{
			mChild = new GameObject("Drop-down List");
			mChild.transform.parent = transform;
			mChild.transform.localPosition = Vector3.zero;
			mChild.transform.localScale = Vector3.one;
		}
		else
		{
			Close();
		}
	}

	void OnSelect(bool isSelected)
	{
		if (!isSelected && mChild != null)
		{
			Close();
		}
	}

	void Close()
	{
		Destroy(mChild);
		mChild = null;
		SendMessage("MapReset", SendMessageOptions.DontRequireReceiver);
	}
}
