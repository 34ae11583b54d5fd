// Stand-in for NGUI's UILabel: keeps its text, font and layout settings; its size is measured by UIFont.
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField] UIFont mFont;
    [SerializeField] string mText = "";
    [SerializeField] int mMaxLineWidth = 0;
    [SerializeField] bool mEncoding = true;
    [SerializeField] bool mMultiline = true;
    [SerializeField] float mSpacingX = 0f;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public UIFont font
    {
        get { return mFont; }
        set { mFont = value; }
    }

    public int lineWidth
    {
        get { return mMaxLineWidth; }
        set { mMaxLineWidth = value; }
    }

    public bool supportEncoding
    {
        get { return mEncoding; }
        set { mEncoding = value; }
    }

    public bool multiLine
    {
        get { return mMultiline; }
        set { mMultiline = value; }
    }

    public override Vector2 relativeSize
    {
        get
        {
            if (mFont == null)
            {
                return Vector2.one;
            }
            string printed = mMultiline ? mText : mText.Replace("\n", " ");
            Vector2 size = mFont.Measure(printed, mEncoding, mSpacingX);
            float scale = cachedTransform.localScale.x;
            if (mMaxLineWidth > 0 && scale > 0f)
            {
                size.x = Mathf.Max(size.x, mMaxLineWidth / scale);
            }
            return size;
        }
    }

    public override void MakePixelPerfect()
    {
        if (mFont != null)
        {
            cachedTransform.localScale = new Vector3(mFont.size, mFont.size, 1f);
        }
        base.MakePixelPerfect();
    }

    // The game's own additions to NGUI's label: font and character spacing, font size, color. The game sends
    // SetLabel a font or a spacing alone (by BroadcastMessage, which finds one method of a name), so it takes either.
    public void SetLabel(object fontOrSpacing)
    {
        if (fontOrSpacing is System.IConvertible)
        {
            mSpacingX = System.Convert.ToSingle(fontOrSpacing);
        }
        else
        {
            mFont = fontOrSpacing as UIFont;
        }
    }

    public void SetLabel(UIFont font, float spacingX)
    {
        mFont = font;
        mSpacingX = spacingX;
    }

    public void SetLabelSize(float size)
    {
        cachedTransform.localScale = new Vector3(size, size, 1f);
    }

    public void SetLabelColor(Color c)
    {
        mColor = c;
    }
}
