// Stand-in for NGUI's UIRoot: scales the UI so that one unit is one pixel of the screen's height, up to maximumHeight.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int maximumHeight = 1536;

    void Update()
    {
        int height = Mathf.Min(Screen.height, maximumHeight);
        if (height > 0)
        {
            float size = 2f / height;
            transform.localScale = new Vector3(size, size, size);
        }
    }
}
