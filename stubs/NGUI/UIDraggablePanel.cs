// Stand-in for NGUI 2's UIDraggablePanel: a clipped panel (UIPanel on the same object) whose contents are dragged
// through UIDragPanelContents. Moving the panel moves its local position and shifts its clip centre the other
// way, so the clip area stays put on screen while the contents scroll. The contents' bounds are the box
// colliders of the active objects under the panel. Only the axes of "scale" move. When a drag ends, the panel
// springs back so that the contents fill the clip area (contents smaller than it go to its top and left).
// This project's NGUI adds OnMoveEvent, fired with the panel's local position each time it moves, and
// MoveToBottom, which scrolls to the end of the contents.
using UnityEngine;

public class UIDraggablePanel : IgnoreTimeScale
{
    public Vector3 scale = Vector3.one;

    public event DoWithVector3 OnMoveEvent;

    internal void Press(bool pressed)
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (pressed)
        {
            if (sp != null)
            {
                sp.enabled = false;
            }
        }
        else
        {
            Vector3 offset = Vector3.zero;
            Bounds b;
            if (GetBounds(out b))
            {
                offset = ConstrainOffset(b);
            }
            if (offset.sqrMagnitude > 0.001f)
            {
                SpringPanel.Begin(gameObject, transform.localPosition + offset, 13f);
            }
        }
    }

    internal void Drag(Vector2 delta)
    {
        MoveRelative(new Vector3(delta.x * scale.x, delta.y * scale.y, 0f));
    }

    /// <summary>
    /// Moves the panel so that the top (and left) of the contents meet the top (and left) of the clip area.
    /// </summary>
    public void ResetPosition()
    {
        Bounds b;
        if (!GetBounds(out b))
        {
            return;
        }
        StopSpring();
        Vector4 clip = ClipRect();
        Vector3 offset = Vector3.zero;
        if (scale.x != 0f && clip.z > 0f)
        {
            offset.x = (clip.x - clip.z / 2f) - b.minX;
        }
        if (scale.y != 0f && clip.w > 0f)
        {
            offset.y = (clip.y + clip.w / 2f) - b.maxY;
        }
        MoveRelative(offset);
    }

    /// <summary>
    /// Scrolls to the end of the contents: when the contents, extended downwards by -offset, are taller than the
    /// clip area, their lower edge is brought to the bottom of the clip area (so -90 leaves 90 units below the
    /// last row); otherwise their top is brought to its top.
    /// </summary>
    public void MoveToBottom(float offset)
    {
        Bounds b;
        Vector4 clip = ClipRect();
        if (!GetBounds(out b) || clip.w <= 0f)
        {
            return;
        }
        StopSpring();
        float bottom = b.minY + offset;
        float clipTop = clip.y + clip.w / 2f;
        float clipBottom = clip.y - clip.w / 2f;
        float move = (b.maxY - bottom > clip.w) ? clipBottom - bottom : clipTop - b.maxY;
        MoveRelative(new Vector3(0f, move, 0f));
    }

    /// <summary>
    /// Moves the panel by offset, keeping its clip area in place, and fires OnMoveEvent.
    /// </summary>
    internal void MoveRelative(Vector3 offset)
    {
        if (offset.x == 0f && offset.y == 0f && offset.z == 0f)
        {
            return;
        }
        transform.localPosition = transform.localPosition + offset;
        UIPanel panel = GetComponent<UIPanel>();
        Vector4 clip = panel.clipRange;
        clip.x -= offset.x;
        clip.y -= offset.y;
        panel.clipRange = clip;
        if (OnMoveEvent != null)
        {
            OnMoveEvent(transform.localPosition);
        }
    }

    void StopSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null)
        {
            sp.enabled = false;
        }
    }

    Vector4 ClipRect()
    {
        return GetComponent<UIPanel>().clipRange;
    }

    /// <summary>
    /// The offset that brings the contents back over the clip area, on the axes that move.
    /// </summary>
    Vector3 ConstrainOffset(Bounds b)
    {
        Vector4 clip = ClipRect();
        Vector3 offset = Vector3.zero;
        if (scale.x != 0f && clip.z > 0f)
        {
            float left = clip.x - clip.z / 2f;
            float right = clip.x + clip.z / 2f;
            if (b.maxX - b.minX <= clip.z || left < b.minX) offset.x = left - b.minX;
            else if (right > b.maxX) offset.x = right - b.maxX;
        }
        if (scale.y != 0f && clip.w > 0f)
        {
            float top = clip.y + clip.w / 2f;
            float bottom = clip.y - clip.w / 2f;
            if (b.maxY - b.minY <= clip.w || top > b.maxY) offset.y = top - b.maxY;
            else if (bottom < b.minY) offset.y = bottom - b.minY;
        }
        return offset;
    }

    struct Bounds
    {
        public float minX, maxX, minY, maxY;
        public bool any;
    }

    /// <summary>
    /// The box colliders of the active objects under the panel, in the panel's local space (positions and
    /// scales of the objects in between applied; rotations are not used).
    /// </summary>
    bool GetBounds(out Bounds b)
    {
        b = new Bounds();
        AddBounds(transform, Vector3.zero, Vector3.one, ref b);
        return b.any;
    }

    static void AddBounds(Transform parent, Vector3 pos, Vector3 scl, ref Bounds b)
    {
        for (int i = 0; i < parent.childCount; ++i)
        {
            Transform child = parent.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            Vector3 p = pos + Vector3.Scale(scl, child.localPosition);
            Vector3 s = Vector3.Scale(scl, child.localScale);
            BoxCollider box = child.GetComponent<BoxCollider>();
            if (box != null)
            {
                Vector3 c = p + Vector3.Scale(s, box.center);
                float hx = Mathf.Abs(s.x * box.size.x) / 2f;
                float hy = Mathf.Abs(s.y * box.size.y) / 2f;
                if (!b.any)
                {
                    b.minX = c.x - hx; b.maxX = c.x + hx; b.minY = c.y - hy; b.maxY = c.y + hy;
                    b.any = true;
                }
                else
                {
                    b.minX = Mathf.Min(b.minX, c.x - hx); b.maxX = Mathf.Max(b.maxX, c.x + hx);
                    b.minY = Mathf.Min(b.minY, c.y - hy); b.maxY = Mathf.Max(b.maxY, c.y + hy);
                }
            }
            AddBounds(child, p, s, ref b);
        }
    }
}
