// Stand-in for NGUI's UICamera: the event camera and the statics the game reads. The host delivers the touch
// messages itself (OnPress, OnClick ...), so no raycasting happens here.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
    static readonly List<UICamera> mList = new List<UICamera>();
    static GameObject mSel;
    static Camera mCurrentCamera;

    public static RaycastHit lastHit;
    public static Vector2 lastTouchPosition = Vector2.zero;

    Camera mCam;

    Camera cachedCamera
    {
        get
        {
            if (mCam == null)
            {
                mCam = camera;
            }
            return mCam;
        }
    }

    public static Camera mainCamera
    {
        get
        {
            foreach (UICamera c in mList)
            {
                if (c != null && c.enabled && c.gameObject.activeInHierarchy)
                {
                    return c.cachedCamera;
                }
            }
            return null;
        }
    }

    // The camera of the event being processed; outside of one, the main UI camera.
    public static Camera currentCamera
    {
        get { return mCurrentCamera != null ? mCurrentCamera : mainCamera; }
        set { mCurrentCamera = value; }
    }

    public static GameObject selectedObject
    {
        get { return mSel; }
        set
        {
            if (mSel == value)
            {
                return;
            }
            if (mSel != null && mSel.activeInHierarchy)
            {
                mSel.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
            }
            mSel = value;
            if (mSel != null && mSel.activeInHierarchy)
            {
                mSel.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    // The game's own addition: the world point under a screen position, seen by the UI camera.
    public static void ScreenToWorld(Vector3 screenPos, ref Vector3 worldPos)
    {
        Camera cam = currentCamera;
        if (cam != null)
        {
            worldPos = cam.ScreenToWorldPoint(screenPos);
        }
    }

    void Awake()
    {
        mList.Add(this);
    }

    void OnDestroy()
    {
        mList.Remove(this);
    }
}
