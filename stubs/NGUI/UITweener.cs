// Stand-in for NGUI 2's UITweener: the base of the tweens. While enabled it moves a factor from 0 to 1 (or back)
// over duration seconds after delay, and the subclass applies the factor. A Once tween that reaches its end
// calls onFinished, sends callWhenFinished to eventReceiver and disables itself, unless a callback has started
// it again.
using UnityEngine;

public abstract class UITweener : IgnoreTimeScale
{
    public enum Style
    {
        Once,
        PingPong,
    }

    public delegate void OnFinished(UITweener tween);

    public Style style = Style.Once;
    public float delay = 0f;
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;
    public OnFinished onFinished;

    bool mStarted = false;
    float mStartTime = 0f;
    float mDirection = 1f;
    float mFactor = 0f;

    float amountPerDelta { get { return (duration > 0f ? 1f / duration : 1000f) * mDirection; } }

    protected void Update()
    {
        float delta = UpdateRealTimeDelta();
        float time = Time.realtimeSinceStartup;

        if (!mStarted)
        {
            mStarted = true;
            mStartTime = time + delay;
        }
        if (time < mStartTime)
        {
            return;
        }

        mFactor += amountPerDelta * delta;

        if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.FloorToInt(mFactor));
                mDirection = -mDirection;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.FloorToInt(mFactor);
                mDirection = -mDirection;
            }
        }

        if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            OnUpdate(mFactor);

            if (onFinished != null)
            {
                onFinished(this);
            }
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            {
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
            }

            // A callback that reset and played the tween again keeps it running.
            if ((mFactor == 1f && mDirection > 0f) || (mFactor == 0f && mDirection < 0f))
            {
                enabled = false;
            }
        }
        else
        {
            OnUpdate(mFactor);
        }
    }

    /// <summary>
    /// Plays forward (towards "to") or backward (towards "from") from where the tween is now.
    /// </summary>
    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    /// <summary>
    /// Goes back to the start of the current direction (from when playing forward, to when playing backward)
    /// and applies it; the delay counts again from the next update.
    /// </summary>
    public void Reset()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        OnUpdate(mFactor);
    }

    protected abstract void OnUpdate(float factor);
}
