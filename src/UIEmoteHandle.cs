using UnityEngine;

/// <summary>
/// The size of an emote picture relative to the text around it (EmoteData.GetSize): 1 draws a
/// picture of proportion 1 as high as the font.
/// </summary>
public class UIEmoteHandle : MonoBehaviour
{
	public static float Scale = 1.0f;
}
