/// <summary>
/// The tank's base data alone (SOCIAL2C_AQUARIUM_REFRESH_BASE_DATA_ACK): the host fish reply's
/// fields 2 to 11 with no host id or count in front, so every field is two lower.
/// </summary>
public class CAQUARIUM_HOST_DATA : CStructBase
{
	private const ushort BACKGROUND_OBJECT_MAX = 20;

	public enum EVALUE
	{
		BACKGROUND_OBJECT = 0,
		WALLPAPER = 1,
		SHELL_MONEY = 2,
		EXPERIENCE = 3,
		POPULARITY = 4,
		LEVEL = 5,
		MAX_CAPACITY = 6,
		AQUARIUM_CAPACITY = 7,
		STOCKROOM_CAPACITY = 8,
		LIGHT = 9,
	}

	public CAQUARIUM_HOST_DATA()
	{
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
	}
}
