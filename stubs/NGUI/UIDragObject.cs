// Stand-in for NGUI's UIDragObject: dragging it moves the target by the drag (in the UI's pixel units, times scale).
// Nothing is clipped, so restrictWithinPanel and dragEffect are kept but have nothing to act on.
using UnityEngine;

public class UIDragObject : IgnoreTimeScale
{
    public enum DragEffect
    {
        None,
        Momentum,
        MomentumAndSpring,
    }

    public Transform target;
    public Vector3 scale = Vector3.one;
    public bool restrictWithinPanel = false;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;

    void OnPress(bool pressed)
    {
        if (enabled && target != null && pressed)
        {
            foreach (SpringPosition sp in target.GetComponents<SpringPosition>())
            {
                sp.enabled = false;
            }
        }
    }

    /// <summary>
    /// No momentum follows the release here, unlike NGUI's Momentum drag effects.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (enabled && target != null)
        {
            target.localPosition += Vector3.Scale(new Vector3(delta.x, delta.y, 0f), scale);
        }
    }
}
