// Stand-in for NGUI 2's UILabel: a widget showing text, wrapped at lineWidth pixels. trueSize (an addition of
// this project's NGUI) is the printed size of the text in units of the font size: x the longest line in
// characters, y the number of lines.
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    [SerializeField] int mLineWidth = 0;

    public string text { get { return mText; } set { mText = value ?? ""; } }

    /// <summary>
    /// The width in pixels at which lines wrap; 0 means no wrapping.
    /// </summary>
    public int lineWidth { get { return mLineWidth; } set { mLineWidth = value; } }

    /// <summary>
    /// The measure every label uses: each printed character is one glyph as wide as the font size, and the font
    /// size is the label's local x scale, as in NGUI. Colour tags ([rrggbb] and [-]) are not printed. A line
    /// longer than lineWidth / font size characters wraps onto the next. Empty text measures (0, 0).
    /// </summary>
    public Vector2 trueSize
    {
        get
        {
            if (mText.Length == 0)
            {
                return Vector2.zero;
            }
            float fontSize = transform.localScale.x;
            int perLine = 0;
            if (mLineWidth > 0)
            {
                perLine = Mathf.Max(1, Mathf.FloorToInt(mLineWidth / (fontSize > 0f ? fontSize : 1f)));
            }
            string printed = Regex.Replace(mText, @"\[[0-9A-Fa-f]{6}\]|\[-\]", "");
            int widest = 0;
            int lines = 0;
            foreach (string line in printed.Split('\n'))
            {
                int length = line.Length;
                if (perLine > 0 && length > perLine)
                {
                    lines += (length + perLine - 1) / perLine;
                    widest = Mathf.Max(widest, perLine);
                }
                else
                {
                    lines += 1;
                    widest = Mathf.Max(widest, length);
                }
            }
            return new Vector2(widest, lines);
        }
    }
}
