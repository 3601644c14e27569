using UnityEngine;

/// <summary>
/// Base of the project's one-shot tweens (Tween*_SP, TweenAllCombo, TweenFirework). Unlike NGUI's
/// UITweener a tween shows its start value from Awake and stays idle until Play; Play always starts
/// over, and Finish jumps to the end without calling anyone. When a played tween ends it sends
/// callWhenFinished to eventReceiver, which is how the result screen chains its steps.
/// </summary>
public abstract class UITweener_SP : MonoBehaviour
{
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;

    private float m_fFactor;
    private bool m_bForward = true;
    /// <summary>
    /// Play or Finish came before Awake (the object was never active yet).
    /// </summary>
    private bool m_bStarted = false;

    protected void Awake()
    {
        if (!m_bStarted)
        {
            Idle();
        }
    }

    /// <summary>
    /// The look before the first Play: the start value, not running.
    /// </summary>
    protected virtual void Idle()
    {
        Sample(0f);
        enabled = false;
    }

    protected void Update()
    {
        m_fFactor += Time.deltaTime / duration;
        if (m_fFactor < 1f)
        {
            Sample(m_bForward ? m_fFactor : 1f - m_fFactor);
            return;
        }

        Sample(m_bForward ? 1f : 0f);
        enabled = false;
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
        {
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Starts from the beginning: from the start value forward, or from the end value back.
    /// </summary>
    public void Play(bool forward)
    {
        m_bStarted = true;
        m_bForward = forward;
        m_fFactor = 0f;
        Sample(forward ? 0f : 1f);
        enabled = true;
    }

    /// <summary>
    /// Stops and shows the end value, without the finish message.
    /// </summary>
    public virtual void Finish()
    {
        m_bStarted = true;
        enabled = false;
        Sample(1f);
    }

    /// <summary>
    /// Shows the tween at factor 0 (start) to 1 (end).
    /// </summary>
    protected abstract void Sample(float factor);
}
