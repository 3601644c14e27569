// Stand-in for NGUI 2's UIRoot: the root of a UI tree. It holds the heights that the game sets.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight;
    public int maximumHeight;
}
