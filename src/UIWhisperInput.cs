using UnityEngine;

/// <summary>
/// The chat's input field. While UserLocked (the emote panel is open in the keyboard's place) the
/// focus moving to another widget, such as an emote, is not reported, and AddText puts the emote's
/// token in and takes the focus back. When the focus is dropped otherwise, the whisper screen is told
/// (Whisper_LostKBFocus), which closes the emote panel.
/// </summary>
public class UIWhisperInput : UIInput
{
	public bool UserLocked = false;

	/// <summary>
	/// Appends at the end of the text and keeps the field selected for more.
	/// </summary>
	public void AddText( string rText )
	{
		text = text + rText;
		selected = true;
	}

	protected override void OnSelect( bool isSelected )
	{
		base.OnSelect( isSelected );

		if ( isSelected || ( UserLocked && UICamera.selectedObject != null ) )
			return;

		UIMgr.Refresh( ENUM_UI.Whisper, ENUM_UI_UPDATE.Whisper_LostKBFocus );
	}
}
