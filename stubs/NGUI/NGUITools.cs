// Stand-in for NGUI's NGUITools: making children, widgets and their colliders, destroying, colors and parent lookups.
using UnityEngine;

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        string name = typeof(T).Name;
        go.name = name.StartsWith("UI") ? name.Substring(2) : name;
        return go.AddComponent<T>();
    }

    // A new child holding the widget, drawn above the widgets already there.
    public static T AddWidget<T>(this GameObject go) where T : UIWidget
    {
        int depth = CalculateNextDepth(go);
        T widget = AddChild<T>(go);
        widget.depth = depth;
        Transform t = widget.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = new Vector3(100f, 100f, 1f);
        return widget;
    }

    // A box collider on the object, around the widgets on it and below it.
    public static BoxCollider AddWidgetCollider(this GameObject go)
    {
        if (go == null)
        {
            return null;
        }
        Collider col = go.GetComponent<Collider>();
        BoxCollider box = col as BoxCollider;
        if (box == null)
        {
            if (col != null)
            {
                // This stub always uses DestroyImmediate here, whereas NGUI in play mode removes
                // the old collider with Destroy at the end of the frame.
                Object.DestroyImmediate(col);
            }
            box = go.AddComponent<BoxCollider>();
        }
        int depth = CalculateNextDepth(go);
        Bounds b = WidgetBounds(go.transform);
        box.center = b.center + Vector3.back * (depth * 0.25f);
        // NGUI also sets the box's isTrigger to true; this stub leaves it as the object had it,
        // which is false for a newly added box.
        box.size = new Vector3(b.size.x, b.size.y, 0f);
        return box;
    }

    public static void Destroy(Object obj)
    {
        if (obj == null)
        {
            return;
        }
        GameObject go = obj as GameObject;
        if (go != null)
        {
            go.transform.parent = null;
        }
        // This stub always defers with Object.Destroy, whereas NGUI uses DestroyImmediate outside
        // play mode and unparents the object only in play mode.
        Object.Destroy(obj);
    }

    // The color written as six hex digits (rrggbb) at that place of the text.
    public static Color ParseColor(string text, int offset)
    {
        int r = (Hex(text[offset]) << 4) | Hex(text[offset + 1]);
        int g = (Hex(text[offset + 2]) << 4) | Hex(text[offset + 3]);
        int b = (Hex(text[offset + 4]) << 4) | Hex(text[offset + 5]);
        float f = 1f / 255f;
        return new Color(f * r, f * g, f * b);
    }

    // The component on the object or its nearest parent that has one. Only existing components count.
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null)
        {
            return null;
        }
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T[] found = t.GetComponents<T>();
            if (found.Length > 0)
            {
                return found[0];
            }
        }
        return null;
    }

    static int Hex(char c)
    {
        return System.Uri.IsHexDigit(c) ? System.Uri.FromHex(c) : 0xF;
    }

    static int CalculateNextDepth(GameObject go)
    {
        int depth = -1;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>())
        {
            depth = Mathf.Max(depth, w.depth);
        }
        return depth + 1;
    }

    // The bounds of the widgets on and below root, in root's local space.
    static Bounds WidgetBounds(Transform root)
    {
        UIWidget[] widgets = root.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0)
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
        bool first = true;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in widgets)
        {
            Vector2 size = w.relativeSize;
            Vector2 offset = PivotOffset(w.pivot);
            float x = (offset.x + 0.5f) * size.x;
            float y = (offset.y - 0.5f) * size.y;
            size *= 0.5f;
            Transform t = w.cachedTransform;
            Vector3[] corners =
            {
                new Vector3(x - size.x, y - size.y, 0f),
                new Vector3(x - size.x, y + size.y, 0f),
                new Vector3(x + size.x, y + size.y, 0f),
                new Vector3(x + size.x, y - size.y, 0f),
            };
            foreach (Vector3 corner in corners)
            {
                Vector3 v = root.InverseTransformPoint(t.TransformPoint(corner));
                if (first)
                {
                    b = new Bounds(v, Vector3.zero);
                    first = false;
                }
                else
                {
                    b.Encapsulate(v);
                }
            }
        }
        return b;
    }

    // Where the widget's rectangle starts relative to its pivot, in multiples of its size.
    static Vector2 PivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom)
        {
            v.x = -0.5f;
        }
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight)
        {
            v.x = -1f;
        }
        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right)
        {
            v.y = 0.5f;
        }
        else if (pv == UIWidget.Pivot.BottomLeft || pv == UIWidget.Pivot.Bottom || pv == UIWidget.Pivot.BottomRight)
        {
            v.y = 1f;
        }
        return v;
    }
}
