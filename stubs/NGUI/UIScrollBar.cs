// Stand-in for NGUI's UIScrollBar: its alpha, given to its background and foreground sprites.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
    [SerializeField] UISprite mBG = null;
    [SerializeField] UISprite mFG = null;
    [SerializeField] float mAlpha = 1f;

    public float alpha
    {
        get { return mAlpha; }
        set
        {
            mAlpha = value;
            if (mFG != null)
            {
                mFG.alpha = value;
            }
            if (mBG != null)
            {
                mBG.alpha = value;
            }
        }
    }
}
