/*
 * Sprite widget that always reports the Sliced type, plus a helper that attaches a plain or sliced
 * sprite depending on the atlas entry.
 */
using UnityEngine;
[ExecuteInEditMode]public class UISlicedSprite : UISprite
{
    override public Type type{ get { return Type.Sliced; } }
    public static UISprite Add (GameObject go, UIAtlas atlas, string spriteName)
    {
        var sp = atlas != null ? atlas.GetSprite(spriteName) : null;
        // A plain UISprite is used when the atlas or the named sprite is missing, or when its
        // inner and outer rects match.
        var s = (sp == null || sp.inner == sp.outer) ? NGUITools.AddWidget<UISprite>(go) : NGUITools.AddWidget<UISlicedSprite>(go);
        s.atlas = atlas;
        s.spriteName = spriteName;
        return s;
    }
}
