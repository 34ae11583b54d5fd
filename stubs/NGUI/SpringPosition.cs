// Stand-in for NGUI's SpringPosition: moves the object's local position towards target like a spring, then turns itself off.
using UnityEngine;

public class SpringPosition : IgnoreTimeScale
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    void Update()
    {
        float delta = UpdateRealTimeDelta();
        Vector3 pos = transform.localPosition;
        pos = NGUIMath.SpringLerp(pos, target, strength, delta);
        if ((target - pos).sqrMagnitude < 0.0001f)
        {
            pos = target;
            enabled = false;
        }
        transform.localPosition = pos;
    }
}
