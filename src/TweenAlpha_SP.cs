using UnityEngine;

/// <summary>
/// Fades the object's widget from from to to.
/// </summary>
public class TweenAlpha_SP : UITweener_SP
{
    public float from = 1f;
    public float to = 1f;

    private UIWidget m_Widget;

    protected override void Sample(float factor)
    {
        if (m_Widget == null)
        {
            m_Widget = GetComponent<UIWidget>();
        }
        m_Widget.alpha = from * (1f - factor) + to * factor;
    }
}
