/// <summary>
/// The amount the player holds of each fodder, in the order of the fodder settings.
/// </summary>
public class tagAQUARIUM_USER_FODDER_DATA
{
	public ushort[] usNumber = new ushort[(int)eAQUARIUM_FODDER_ID.AQUARIUM_FODDER_MAX];
}
