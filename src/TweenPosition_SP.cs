using UnityEngine;

/// <summary>
/// Moves the object's local position from from to to.
/// </summary>
public class TweenPosition_SP : UITweener_SP
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float factor)
    {
        transform.localPosition = from * (1f - factor) + to * factor;
    }
}
