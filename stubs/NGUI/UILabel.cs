// Replacement for NGUI: UILabel, a text widget that keeps its text and style settings.
using System.Text;
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline,
        Outline8,
    }

    [SerializeField] private string mText = "";
    [SerializeField] private int mFontSize = 16;
    [SerializeField] private UIFont mFont;
    [SerializeField] private Effect mEffectStyle = Effect.None;
    [SerializeField] private Color mEffectColor = Color.black;
    [SerializeField] private Vector2 mEffectDistance = Vector2.one;
    [SerializeField] private bool mApplyGradient = false;
    [SerializeField] private Color mGradientTop = Color.white;
    [SerializeField] private Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);
    [SerializeField] private int mSpacingX = 0;
    [SerializeField] private int mSpacingY = 0;

    /// <summary>
    /// Setters in this stub only store the value, while NGUI's label also marks itself as changed
    /// so that its text is processed and redrawn.
    /// </summary>
    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { mFontSize = value; }
    }

    public UIFont bitmapFont
    {
        get { return mFont; }
        set { mFont = value; }
    }

    public Effect effectStyle
    {
        get { return mEffectStyle; }
        set { mEffectStyle = value; }
    }

    public Color effectColor
    {
        get { return mEffectColor; }
        set { mEffectColor = value; }
    }

    public Vector2 effectDistance
    {
        get { return mEffectDistance; }
        set { mEffectDistance = value; }
    }

    public bool applyGradient
    {
        get { return mApplyGradient; }
        set { mApplyGradient = value; }
    }

    public Color gradientTop
    {
        get { return mGradientTop; }
        set { mGradientTop = value; }
    }

    public Color gradientBottom
    {
        get { return mGradientBottom; }
        set { mGradientBottom = value; }
    }

    public int spacingX
    {
        get { return mSpacingX; }
        set { mSpacingX = value; }
    }

    /// <summary>Text without NGUI colour/style codes such as [FF0000], [-], [b], [url=…].</summary>
    public string processedText
    {
        get { return StripCodes(mText); }
    }

    /// <summary>
    /// Size the text takes when printed: an estimate from the character count and font size
    /// (a CJK character is one font size wide, other characters half of it).
    /// </summary>
    public Vector2 printedSize
    {
        get
        {
            string text = processedText;
            string[] lines = text.Split('\n');
            float maxWidth = 0f;
            foreach (string line in lines)
            {
                float w = 0f;
                foreach (char ch in line)
                {
                    w += (ch >= 0x2E80 ? mFontSize : mFontSize * 0.5f) + mSpacingX;
                }
                if (w > maxWidth)
                {
                    maxWidth = w;
                }
            }
            int lineCount = text.Length == 0 ? 0 : lines.Length;
            float h = lineCount * mFontSize + (lineCount > 1 ? (lineCount - 1) * mSpacingY : 0);
            return new Vector2(maxWidth, h);
        }
    }

    /// <summary>The size of a label is the size of its printed text.</summary>
    public override Vector2 localSize
    {
        get
        {
            Vector2 p = printedSize;
            return new Vector2(Mathf.Max(p.x, 2f), Mathf.Max(p.y, 2f));
        }
    }

    /// <summary>Returns the first [url=…] link of the text (there is no glyph layout to hit-test), or null.</summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        if (string.IsNullOrEmpty(mText))
        {
            return null;
        }
        int start = mText.IndexOf("[url=");
        if (start < 0)
        {
            return null;
        }
        start += 5;
        int end = mText.IndexOf(']', start);
        if (end < 0)
        {
            return null;
        }
        return mText.Substring(start, end - start);
    }

    private static string StripCodes(string s)
    {
        if (string.IsNullOrEmpty(s) || s.IndexOf('[') < 0)
        {
            return s ?? "";
        }
        StringBuilder sb = new StringBuilder(s.Length);
        int i = 0;
        while (i < s.Length)
        {
            if (s[i] == '[')
            {
                int end = s.IndexOf(']', i + 1);
                if (end > i && IsCode(s.Substring(i + 1, end - i - 1)))
                {
                    i = end + 1;
                    continue;
                }
            }
            sb.Append(s[i]);
            i++;
        }
        return sb.ToString();
    }

    private static bool IsCode(string inner)
    {
        if (inner == "-" || inner == "b" || inner == "/b" || inner == "i" || inner == "/i" || inner == "u" || inner == "/u"
            || inner == "s" || inner == "/s" || inner == "sub" || inner == "/sub" || inner == "sup" || inner == "/sup"
            || inner == "c" || inner == "/c" || inner == "/url" || inner.StartsWith("url="))
        {
            return true;
        }
        if (inner.Length != 6 && inner.Length != 8)
        {
            return false;
        }
        foreach (char ch in inner)
        {
            bool hex = (ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'f') || (ch >= 'A' && ch <= 'F');
            if (!hex)
            {
                return false;
            }
        }
        return true;
    }
}
