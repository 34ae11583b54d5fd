// Stand-in for NGUI's UISlider: keeps its value, shows it on the foreground (fill amount or scale) and tells its listeners.
using UnityEngine;

public class UISlider : IgnoreTimeScale
{
    public delegate void OnValueChange(float val);

    public Transform foreground;
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";
    public OnValueChange onValueChange;
    public int numberOfSteps = 0;

    [SerializeField] float rawValue = 1f;
    [SerializeField] Vector3 fullSize = Vector3.zero;

    public float sliderValue
    {
        get
        {
            float val = rawValue;
            if (numberOfSteps > 1)
            {
                val = Mathf.Round(val * (numberOfSteps - 1)) / (numberOfSteps - 1);
            }
            return val;
        }
        set { Set(value); }
    }

    void Set(float input)
    {
        float val = Mathf.Clamp01(input);
        if (val < 0.001f)
        {
            val = 0f;
        }
        float prev = sliderValue;
        rawValue = val;
        float next = sliderValue;
        if (prev == next)
        {
            return;
        }
        // This stub fills only horizontally; NGUI's slider can also run vertically and moves a
        // thumb transform to the value.
        if (foreground != null)
        {
            UISprite[] fill = foreground.GetComponents<UISprite>();
            if (fill.Length > 0 && fill[0].type == UISprite.Type.Filled)
            {
                fill[0].fillAmount = next;
            }
            else
            {
                if (fullSize == Vector3.zero)
                {
                    fullSize = foreground.localScale;
                }
                foreground.localScale = new Vector3(fullSize.x * next, fullSize.y, fullSize.z);
            }
        }
        if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
        {
            eventReceiver.SendMessage(functionName, next, SendMessageOptions.DontRequireReceiver);
        }
        if (onValueChange != null)
        {
            onValueChange(next);
        }
    }
}
