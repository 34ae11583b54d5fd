// Stand-in for NGUI's UISprite and UIFilledSprite: the atlas, sprite name and fill amount set on them.
using UnityEngine;

public class UISprite : UIWidget
{
    public enum Type
    {
        Simple,
        Sliced,
        Tiled,
        Filled,
    }

    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;
    [SerializeField] float mFillAmount = 1f;

    public virtual Type type
    {
        get { return Type.Simple; }
    }

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        // Only stores the name; NGUI also looks the sprite up in the atlas.
        set { mSpriteName = value; }
    }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

public class UIFilledSprite : UISprite
{
    public override Type type
    {
        get { return Type.Filled; }
    }
}
