/// <summary>
/// The state of the device's on-screen keyboard. A desktop player has none: IsVisible stays false,
/// and LastHeight keeps the height that the emote panel takes in the keyboard's place.
/// </summary>
public static class CKeyBoardMgr
{
	/// <summary>
	/// The on-screen keyboard is up.
	/// </summary>
	public static bool IsVisible = false;

	/// <summary>
	/// The text the keyboard is editing; cleared after each message is sent.
	/// </summary>
	public static string Text = string.Empty;

	/// <summary>
	/// The height, in UI units, of the keyboard when it was last up.
	/// </summary>
	public static float LastHeight = 400.0f;
}
