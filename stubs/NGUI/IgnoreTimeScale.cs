// Stand-in for NGUI 2's IgnoreTimeScale: a base for components that advance on Time.realtimeSinceStartup
// instead of the scaled Time.deltaTime.
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour
{
    float mTimeStart;

    protected virtual void OnEnable()
    {
        mTimeStart = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// The real time passed since the last call (or since the component was enabled), at most one second.
    /// </summary>
    protected float UpdateRealTimeDelta()
    {
        float time = Time.realtimeSinceStartup;
        float delta = Mathf.Clamp(time - mTimeStart, 0f, 1f);
        mTimeStart = time;
        return delta;
    }
}
