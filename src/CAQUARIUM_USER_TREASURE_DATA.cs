/// <summary>
/// The treasures the player holds (SOCIAL2C_AQUARIUM_USER_TREASURE_DATA_ACK). Field 1 (signed)
/// counts the records that are set; the array always takes its full TREASURE_MAX slots.
/// </summary>
public class CAQUARIUM_USER_TREASURE_DATA : CStructBase
{
	private const ushort TREASURE_MAX = 50;

	public enum EVALUE
	{
		HOST_ID = 0,
		TREASURE_NUM = 1,
		TREASURE = 2,
	}

	public CAQUARIUM_USER_TREASURE_DATA()
	{
		Var((ushort)EVALUE.HOST_ID, new UIntBytes());
		Var((ushort)EVALUE.TREASURE_NUM, new ShortBytes());
		Arr((ushort)EVALUE.TREASURE, new AQUARIUM_USER_TREASURE_DATA_BYTE(), TREASURE_MAX);
	}
}
