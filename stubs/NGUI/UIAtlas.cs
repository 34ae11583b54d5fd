// Stand-in for NGUI's UIAtlas: its sprite list. The art is not in the tree, so a sprite that is not listed is added when asked for.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    [System.Serializable]
    public class Sprite
    {
        public string name = "Unity Bug";
        public Rect outer = new Rect(0f, 0f, 1f, 1f);
        public Rect inner = new Rect(0f, 0f, 1f, 1f);
    }

    public List<Sprite> sprites = new List<Sprite>();

    public Sprite GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        foreach (Sprite s in sprites)
        {
            if (s.name == name)
            {
                return s;
            }
        }
        Sprite added = new Sprite();
        added.name = name;
        sprites.Add(added);
        return added;
    }
}
