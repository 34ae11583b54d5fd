// Stand-in for NGUI's UIAnchor: keeps the camera it anchors to (nothing is drawn, so nothing is placed on screen).
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public Camera uiCamera;
}
