// Stand-in for NGUI 2's UIAnchor: pins an object to a side of the screen or of a widget. It holds the camera,
// side and container that the game sets; positions are left as the game and the layouts set them.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public enum Side
    {
        Left,
        TopLeft,
        Top,
        TopRight,
        BottomRight,
        Bottom,
        Center,
    }

    public Camera uiCamera;
    public UIWidget widgetContainer;
    public Side side = Side.Center;
}
