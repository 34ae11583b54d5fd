// Stand-in for NGUI's UIInput: keeps its text (shown on its label; the label's first text shows while it is empty),
// selection and submit: Return on the selected input submits it.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public delegate void OnSubmit(string inputString);

    public UILabel label;
    public int maxChars = 0;
    public GameObject eventReceiver;
    public string functionName = "OnSubmit";
    public OnSubmit onSubmit;

    [SerializeField] string mText = "";
    [SerializeField] string mDefaultText = "";

    public virtual string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            if (maxChars > 0 && mText.Length > maxChars)
            {
                mText = mText.Substring(0, maxChars);
            }
            UpdateLabel();
        }
    }

    public bool selected
    {
        get { return UICamera.selectedObject == gameObject; }
        set
        {
            if (!value && UICamera.selectedObject == gameObject)
            {
                UICamera.selectedObject = null;
            }
            else if (value)
            {
                UICamera.selectedObject = gameObject;
            }
        }
    }

    // What Return does on a selected input: hands the text to onSubmit and to eventReceiver's functionName.
    public void Submit()
    {
        if (onSubmit != null)
        {
            onSubmit(mText);
        }
        if (eventReceiver == null)
        {
            eventReceiver = gameObject;
        }
        if (!string.IsNullOrEmpty(functionName))
        {
            eventReceiver.SendMessage(functionName, mText, SendMessageOptions.DontRequireReceiver);
        }
    }

    void Update()
    {
        if (selected && Input.GetKeyDown(KeyCode.Return))
        {
            Submit();
        }
    }

    void Awake()
    {
        if (label == null)
        {
            label = GetComponentInChildren<UILabel>();
        }
        if (label != null && mText.Length == 0)
        {
            mDefaultText = label.text;
        }
        UpdateLabel();
    }

    void OnSelect(bool isSelected)
    {
        UpdateLabel();
    }

    void UpdateLabel()
    {
        if (label != null)
        {
            label.supportEncoding = false;
            label.text = (mText.Length > 0 || selected) ? mText : mDefaultText;
        }
    }
}
