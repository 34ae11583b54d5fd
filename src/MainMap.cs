/*
 * Tilts the sibling sprite "Sprite (27top)" to 30 degrees on click when this object's popup list
 * has a child, and MapReset turns it back to zero.
 */
using UnityEngine;

public class MainMap : MonoBehaviour
{
    Transform tf;
    UIMyPopupList poplist;
    void Awake()
    {
        tf = transform.parent.FindChild("Sprite (27top)");
        poplist = transform.GetComponent<UIMyPopupList>();
    }
    void Update()
    {

    }
    void OnClick()
    {
        // The click does nothing without a UIMyPopupList or while its mChild is null.
        if (poplist != null && poplist.mChild != null)
        {

            tf.eulerAngles = new Vector3(0, 0, 30);
        }
    }
    void MapReset()
    {
        tf.eulerAngles = new Vector3(0, 0, 0);
    }

}
