/// <summary>
/// A new tank background (C2SOCIAL eFish_Tank_Setting_Decoration), laid out as
/// tagAQUARIUM_BACKGROUND_SETTING: the 20 object slots, then the wallpaper.
/// </summary>
public class CAQUARIUM_BACKGROUND_SETTING : CStructBase
{
	private const ushort BACKGROUND_OBJECT_MAX = 20;

	public enum EVALUE
	{
		BACKGROUND_OBJECT = 0,
		WALLPAPER = 1,
	}

	public CAQUARIUM_BACKGROUND_SETTING()
	{
		Arr((ushort)EVALUE.BACKGROUND_OBJECT, new AQUARIUM_BACKGROUND_OBJECT_BYTE(), BACKGROUND_OBJECT_MAX);
		Var((ushort)EVALUE.WALLPAPER, new AQUARIUM_BACKGROUND_OBJECT_BYTE());
	}
}
