/// <summary>
/// The fodders on sale (SOCIAL2C_AQUARIUM_FODDER_SETTING_DATA_ACK). Field 1 (signed) counts the
/// settings that are set; the array always takes one slot per fodder id.
/// </summary>
public class CAQUARIUM_FODDER_SETTING_DATA : CStructBase
{
	public enum EVALUE
	{
		HOST_ID = 0,
		FODDER_NUM = 1,
		FODDER = 2,
	}

	public CAQUARIUM_FODDER_SETTING_DATA()
	{
		Var((ushort)EVALUE.HOST_ID, new UIntBytes());
		Var((ushort)EVALUE.FODDER_NUM, new ShortBytes());
		Arr((ushort)EVALUE.FODDER, new AQUARIUM_FODDER_SETTING_DATA_BYTE(), (ushort)eAQUARIUM_FODDER_ID.AQUARIUM_FODDER_MAX);
	}
}
