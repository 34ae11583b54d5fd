// Stand-in for NGUI's UIPanel: the panel a widget belongs to (nothing is drawn or clipped).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    Transform mTrans;

    public Transform cachedTransform
    {
        get
        {
            if (mTrans == null)
            {
                mTrans = transform;
            }
            return mTrans;
        }
    }

    // The panel on the transform or its nearest parent; with createIfMissing, one is added to the top of the hierarchy.
    public static UIPanel Find(Transform trans, bool createIfMissing)
    {
        Transform top = trans;
        for (Transform t = trans; t != null; t = t.parent)
        {
            UIPanel[] found = t.GetComponents<UIPanel>();
            if (found.Length > 0)
            {
                return found[0];
            }
            top = t;
        }
        if (createIfMissing && top != null)
        {
            return top.gameObject.AddComponent<UIPanel>();
        }
        return null;
    }
}
