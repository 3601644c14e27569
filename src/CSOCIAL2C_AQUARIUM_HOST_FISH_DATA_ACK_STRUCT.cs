/// <summary>
/// The player's own tank with all its fish (SOCIAL2C_AQUARIUM_HOST_FISH_DATA_ACK): fields 2 to 11
/// as in the open reply, then the fish as field 15 (the client reads no fields 12 to 14, so there
/// are none). Field 1 (signed) counts the fish that are set; the fish array always takes its full
/// FISH_MAX slots, tank and depot fish together.
/// </summary>
public class CSOCIAL2C_AQUARIUM_HOST_FISH_DATA_ACK_STRUCT : CStructBase
{
	private const ushort BACKGROUND_OBJECT_MAX = 20;
	private const ushort FISH_MAX = 40;

	public enum EVALUE
	{
		HOST_ID = 0,
		FISH_NUM = 1,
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
		FISH = 15,
	}

	public CSOCIAL2C_AQUARIUM_HOST_FISH_DATA_ACK_STRUCT()
	{
		Var((ushort)EVALUE.HOST_ID, new UIntBytes());
		Var((ushort)EVALUE.FISH_NUM, new ShortBytes());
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
		Arr((ushort)EVALUE.FISH, new AQUARIUM_FISH_DATA_BYTE(), FISH_MAX);
	}
}
