// Stand-in for NGUI's UICheckbox: toggles on click (one of a group under radioButtonRoot) and tells its listeners.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
    public delegate void OnStateChange(bool state);

    public UISprite checkSprite;
    public bool startsChecked = true;
    public Transform radioButtonRoot;
    public bool optionCanBeNone = false;
    public GameObject eventReceiver;
    public string functionName = "OnActivate";
    public OnStateChange onStateChange;

    bool mChecked = true;
    bool mStarted = false;

    public bool isChecked
    {
        get { return mChecked; }
        set
        {
            if (radioButtonRoot == null || value || optionCanBeNone || !mStarted)
            {
                Set(value);
            }
        }
    }

    void Awake()
    {
        mChecked = startsChecked;
        if (checkSprite != null)
        {
            checkSprite.alpha = startsChecked ? 1f : 0f;
        }
    }

    void Start()
    {
        if (eventReceiver == null)
        {
            eventReceiver = gameObject;
        }
        mChecked = !startsChecked;
        mStarted = true;
        Set(startsChecked);
    }

    void OnClick()
    {
        if (enabled)
        {
            isChecked = !isChecked;
        }
    }

    void Set(bool state)
    {
        if (!mStarted)
        {
            mChecked = state;
            startsChecked = state;
            if (checkSprite != null)
            {
                checkSprite.alpha = state ? 1f : 0f;
            }
            return;
        }
        if (mChecked == state)
        {
            return;
        }
        if (radioButtonRoot != null && state)
        {
            foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
            {
                if (cb != this && cb.radioButtonRoot == radioButtonRoot)
                {
                    cb.Set(false);
                }
            }
        }
        mChecked = state;
        if (checkSprite != null)
        {
            // The check sprite's alpha changes at once here, whereas NGUI fades it with a short
            // tween.
            checkSprite.alpha = state ? 1f : 0f;
        }
        // NGUI's version can also play a check animation on a change; this stub has none.
        if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
        {
            eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
        }
        if (onStateChange != null)
        {
            onStateChange(mChecked);
        }
    }
}
