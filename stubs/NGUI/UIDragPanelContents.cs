// Stand-in for NGUI 2's UIDragPanelContents: put on the colliders inside a draggable panel, it passes presses and
// drags on them to the panel (draggablePanel, or the nearest one above it when none is set).
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
    public UIDraggablePanel draggablePanel;

    void OnPress(bool pressed)
    {
        UIDraggablePanel panel = FindPanel();
        if (enabled && panel != null)
        {
            panel.Press(pressed);
        }
    }

    void OnDrag(Vector2 delta)
    {
        UIDraggablePanel panel = FindPanel();
        if (enabled && panel != null)
        {
            panel.Drag(delta);
        }
    }

    UIDraggablePanel FindPanel()
    {
        for (Transform t = transform; draggablePanel == null && t != null; t = t.parent)
        {
            draggablePanel = t.GetComponent<UIDraggablePanel>();
        }
        return draggablePanel;
    }
}
