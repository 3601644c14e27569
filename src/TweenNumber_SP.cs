using UnityEngine;

/// <summary>
/// Counts the object's label up from 0 to To.
/// </summary>
public class TweenNumber_SP : UITweener_SP
{
    public int To;

    private UILabel m_Label;

    protected override void Sample(float factor)
    {
        if (m_Label == null)
        {
            m_Label = GetComponent<UILabel>();
        }
        m_Label.text = Format((int)(To * factor));
    }

    protected virtual string Format(int iValue)
    {
        return iValue.ToString();
    }
}
