// Stand-in for NGUI's TweenColor: tweens the color of the widget on the object or below it.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    [SerializeField] Color mColor = Color.white;
    UIWidget mWidget;

    UIWidget widget
    {
        get
        {
            if (mWidget == null)
            {
                mWidget = GetComponentInChildren<UIWidget>();
            }
            return mWidget;
        }
    }

    /// <summary>
    /// Only a widget is tinted here; NGUI's TweenColor also drives a renderer's material or a
    /// light.
    /// </summary>
    public Color color
    {
        get { return widget != null ? widget.color : mColor; }
        set
        {
            mColor = value;
            if (widget != null)
            {
                widget.color = value;
            }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        color = Color.Lerp(from, to, factor);
    }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
        comp.from = comp.color;
        comp.to = color;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
