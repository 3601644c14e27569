using UnityEngine;

/// <summary>
/// flag says whether the feed panel may open from the feed button (FeedBtn.ExpandUI); every entry
/// into a tank sets it back to true (AquariumMgr.Reset).
/// </summary>
public class ScaleUIBtn : MonoBehaviour
{
	public static bool flag = true;
}
