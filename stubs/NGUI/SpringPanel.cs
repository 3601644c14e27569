// Stand-in for NGUI 2's SpringPanel: eases a draggable panel's local position towards a target, closing the same
// share of the remaining distance each millisecond of real time (strength / 1000 of it), and stops on arrival. The
// panel is moved through its UIDraggablePanel, so that its clip area stays put and OnMoveEvent fires.
using UnityEngine;

public class SpringPanel : IgnoreTimeScale
{
    Vector3 target;
    float strength;

    /// <summary>
    /// Starts (or redirects) the spring of go towards pos.
    /// </summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPanel>();
        }
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        float delta = UpdateRealTimeDelta();
        Vector3 before = transform.localPosition;
        float share = 1f - (float)System.Math.Pow(1.0 - Mathf.Clamp01(strength * 0.001f), delta * 1000.0);
        Vector3 after = before + (target - before) * share;
        bool arrived = (target - after).sqrMagnitude < 0.01f;
        if (arrived)
        {
            after = target;
        }

        GetComponent<UIDraggablePanel>().MoveRelative(after - before);

        if (arrived)
        {
            enabled = false;
        }
    }
}
