// Stand-in for NGUI's UISpriteAnimation: cycles the sprite on its object through the atlas's sprites named with the prefix.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UISpriteAnimation : MonoBehaviour
{
    [SerializeField] int mFPS = 30;
    [SerializeField] string mPrefix = "";
    [SerializeField] bool mLoop = true;

    UISprite mSprite;
    float mDelta = 0f;
    int mIndex = 0;
    bool mActive = true;
    readonly List<string> mSpriteNames = new List<string>();

    public int framesPerSecond
    {
        get { return mFPS; }
        set { mFPS = value; }
    }

    public string namePrefix
    {
        get { return mPrefix; }
        set
        {
            if (mPrefix != value)
            {
                mPrefix = value;
                RebuildSpriteList();
            }
        }
    }

    void Start()
    {
        RebuildSpriteList();
    }

    void Update()
    {
        if (!mActive || mSpriteNames.Count < 2 || mFPS <= 0 || mSprite == null)
        {
            return;
        }
        mDelta += Time.deltaTime;
        float rate = 1f / mFPS;
        if (rate < mDelta)
        {
            mDelta -= rate;
            if (++mIndex >= mSpriteNames.Count)
            {
                mIndex = 0;
                mActive = mLoop;
            }
            if (mActive)
            {
                mSprite.spriteName = mSpriteNames[mIndex];
                // Here this only rounds position and scale; NGUI's sprite version also sizes the
                // sprite to its pixels.
                mSprite.MakePixelPerfect();
            }
        }
    }

    void RebuildSpriteList()
    {
        if (mSprite == null)
        {
            mSprite = GetComponent<UISprite>();
        }
        mSpriteNames.Clear();
        if (mSprite != null && mSprite.atlas != null)
        {
            // This stub atlas lists only its saved sprites plus names added by GetSprite lookups.
            foreach (UIAtlas.Sprite s in mSprite.atlas.sprites)
            {
                if (string.IsNullOrEmpty(mPrefix) || s.name.StartsWith(mPrefix))
                {
                    mSpriteNames.Add(s.name);
                }
            }
            mSpriteNames.Sort();
        }
    }
}
