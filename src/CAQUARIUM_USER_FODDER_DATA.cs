/// <summary>
/// The player's amount of each fodder (SOCIAL2C_AQUARIUM_USER_FODDER_DATA_ACK), in the order of
/// the fodder settings.
/// </summary>
public class CAQUARIUM_USER_FODDER_DATA : CStructBase
{
	public enum EVALUE
	{
		NUMBER = 0,
	}

	public CAQUARIUM_USER_FODDER_DATA()
	{
		Arr((ushort)EVALUE.NUMBER, new UShortBytes(), (ushort)eAQUARIUM_FODDER_ID.AQUARIUM_FODDER_MAX);
	}
}
