// Stand-in for NGUI's UIFont: a font without glyph art, measuring text as full-width CJK and half-width other characters.
using UnityEngine;

public class UIFont : MonoBehaviour
{
    public enum SymbolStyle
    {
        None,
        Uncolored,
        Colored,
    }

    [SerializeField] int mSize = 16;

    public int size
    {
        get { return mSize; }
    }

    // Width and height of the text in multiples of the font size, as NGUI gives it.
    public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle)
    {
        return Measure(text, encoding, 0f);
    }

    // The same with spacingX pixels between the characters of a line.
    internal Vector2 Measure(string text, bool encoding, float spacingX)
    {
        if (string.IsNullOrEmpty(text))
        {
            return Vector2.zero;
        }
        float width = 0f;
        float maxWidth = 0f;
        int lines = 1;
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c == '\n')
            {
                lines++;
                width = 0f;
                continue;
            }
            if (encoding && c == '[')
            {
                int skip = SymbolLength(text, i);
                if (skip > 0)
                {
                    i += skip - 1;
                    continue;
                }
            }
            if (width > 0f)
            {
                width += spacingX / Mathf.Max(1, mSize);
            }
            width += c < 0x2E80 ? 0.5f : 1f;
            maxWidth = Mathf.Max(maxWidth, width);
        }
        return new Vector2(maxWidth, lines);
    }

    // Length of a color symbol ([rrggbb] or [-]) at that place, 0 if there is none.
    static int SymbolLength(string text, int index)
    {
        if (index + 2 < text.Length && text[index + 1] == '-' && text[index + 2] == ']')
        {
            return 3;
        }
        if (index + 7 < text.Length && text[index + 7] == ']')
        {
            for (int i = index + 1; i < index + 7; i++)
            {
                if (!System.Uri.IsHexDigit(text[i]))
                {
                    return 0;
                }
            }
            return 8;
        }
        return 0;
    }
}
