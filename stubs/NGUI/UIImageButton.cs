// Stand-in for NGUI's UIImageButton: shows the normal, hover or pressed sprite on its target sprite.
// A sprite name left blank (the prefab's art is not in the tree) leaves the target's sprite as it is.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;

    // The game's own addition: changes the normal sprite and shows it.
    public string m_strNornalSprite
    {
        get { return normalSprite; }
        set
        {
            normalSprite = value;
            Show(normalSprite);
        }
    }

    void Awake()
    {
        if (target == null)
        {
            target = GetComponentInChildren<UISprite>();
        }
    }

    void OnEnable()
    {
        Show(normalSprite);
    }

    void OnHover(bool isOver)
    {
        if (enabled)
        {
            Show(isOver ? hoverSprite : normalSprite);
        }
    }

    void OnPress(bool pressed)
    {
        if (enabled)
        {
            Show(pressed ? pressedSprite : normalSprite);
        }
    }

    void Show(string sprite)
    {
        if (target != null && !string.IsNullOrEmpty(sprite))
        {
            target.spriteName = sprite;
            target.MakePixelPerfect();
        }
    }
}
