using UnityEngine;

/// <summary>
/// The all-combo badge on the result screen: hidden until Play, then it shows and scales from from
/// to to, and sends callWhenFinished (the result screen's next step) when done.
/// </summary>
public class TweenAllCombo : UITweener_SP
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    private UIWidget m_Widget;

    protected override void Idle()
    {
        base.Idle();
        SetShow(false);
    }

    public void Play()
    {
        SetShow(true);
        Play(true);
    }

    /// <summary>
    /// Shows the badge at its end scale.
    /// </summary>
    public override void Finish()
    {
        SetShow(true);
        base.Finish();
    }

    protected override void Sample(float factor)
    {
        transform.localScale = from * (1f - factor) + to * factor;
    }

    private void SetShow(bool bShow)
    {
        if (m_Widget == null)
        {
            m_Widget = GetComponent<UIWidget>();
        }
        m_Widget.enabled = bShow;
    }
}
