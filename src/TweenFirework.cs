using UnityEngine;

/// <summary>
/// One firework burst on the result screen: hidden until Play, then it grows from from to to while
/// it fades out.
/// </summary>
public class TweenFirework : UITweener_SP
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    private UIWidget m_Widget;

    protected override void Idle()
    {
        base.Idle();
        m_Widget.enabled = false;
    }

    public void Play()
    {
        Play(true);
        m_Widget.enabled = true;
    }

    protected override void Sample(float factor)
    {
        transform.localScale = from * (1f - factor) + to * factor;
        if (m_Widget == null)
        {
            m_Widget = GetComponent<UIWidget>();
        }
        m_Widget.alpha = 1f - factor;
    }
}
