/// <summary>
/// The tank data pushed before the player enters the tank (SOCIAL2C_AQUARIUM_OPEN_ACK): the
/// background, the tank's base data and the interaction records. Field 1 counts the records that
/// are set; the record array always takes its full RECORD_MAX slots.
/// </summary>
public class CSOCIAL2C_AQUARIUM_OPEN_ACK_STRUCT : CStructBase
{
	private const ushort BACKGROUND_OBJECT_MAX = 20;
	private const ushort RECORD_MAX = 50;

	public enum EVALUE
	{
		HOST_ID = 0,
		RECORD_NUM = 1,
		BACKGROUND_OBJECT = 2,
		WALLPAPER = 3,
		SHELL_MONEY = 4,
		EXPERIENCE = 5,
		POPULARITY = 6,
		LEVEL = 7,
		MAX_CAPACITY = 8,
		AQUARIUM_CAPACITY = 9,
		STOCKROOM_CAPACITY = 10,
		LIGHT = 11,
		RECORD = 12,
	}

	public CSOCIAL2C_AQUARIUM_OPEN_ACK_STRUCT()
	{
		Var((ushort)EVALUE.HOST_ID, new UIntBytes());
		Var((ushort)EVALUE.RECORD_NUM, new UShortBytes());
		Arr((ushort)EVALUE.BACKGROUND_OBJECT, new AQUARIUM_BACKGROUND_OBJECT_BYTE(), BACKGROUND_OBJECT_MAX);
		Var((ushort)EVALUE.WALLPAPER, new AQUARIUM_BACKGROUND_OBJECT_BYTE());
		Var((ushort)EVALUE.SHELL_MONEY, new IntBytes());
		Var((ushort)EVALUE.EXPERIENCE, new UIntBytes());
		Var((ushort)EVALUE.POPULARITY, new UIntBytes());
		Var((ushort)EVALUE.LEVEL, new ByteBytes());
		Var((ushort)EVALUE.MAX_CAPACITY, new ByteBytes());
		Var((ushort)EVALUE.AQUARIUM_CAPACITY, new ByteBytes());
		Var((ushort)EVALUE.STOCKROOM_CAPACITY, new ByteBytes());
		Var((ushort)EVALUE.LIGHT, new ByteBytes());
		Arr((ushort)EVALUE.RECORD, new AQUARIUM_INTERACT_RECORD_BYTE(), RECORD_MAX);
	}
}
