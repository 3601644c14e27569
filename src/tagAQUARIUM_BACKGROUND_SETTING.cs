/// <summary>
/// The tank's background: 20 object slots then the wallpaper, in the order of the 20
/// AQUARIUM_BACKGROUND_OBJECT_BYTE records and the one that follows them on the wire. A class, so
/// the slot array is allocated with it and the readers can fill it in place.
/// </summary>
public class tagAQUARIUM_BACKGROUND_SETTING
{
	public tagAQUARIUM_BACKGROUND_OBJECT[] atObject = new tagAQUARIUM_BACKGROUND_OBJECT[20];

	public tagAQUARIUM_BACKGROUND_OBJECT tWallPaper;
}
