// Stand-in for NGUI 2's UIPanel: holds the clip area of its widgets, clipRange = (centre x, centre y, width,
// height) in the panel's own local space. A UIDraggablePanel shifts the centre as it moves the panel.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    [SerializeField] Vector4 mClipRange;

    public Vector4 clipRange { get { return mClipRange; } set { mClipRange = value; } }
}
