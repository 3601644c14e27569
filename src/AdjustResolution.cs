using UnityEngine;

/// <summary>
/// Fits this object to the screen resolution when it wakes.
/// </summary>
public class AdjustResolution : MonoBehaviour {

    // Use this for initialization
    void Awake()
    {
        UIMgr.AdjustResolution(gameObject);
    }
}
