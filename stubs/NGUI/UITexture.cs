// Stand-in for NGUI's UITexture: a widget that keeps the material set on it.
using UnityEngine;

public class UITexture : UIWidget
{
    [SerializeField] Material mMat;

    public Material material
    {
        get { return mMat; }
        set { mMat = value; }
    }
}
