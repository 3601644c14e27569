/// <summary>
/// One level's settings (SOCIAL2C_AQUARIUM_LEVEL_UP_ACK), laid out as tagAQUARIUM_LEVEL_UP_ACK.
/// </summary>
public class CAQUARIUM_LEVEL_UP_ACK : CStructBase
{
	public enum EVALUE
	{
		LEVEL_SETTING = 0,
		LAST_LEVEL_EXP = 1,
		CAPACITY_LIMIT = 2,
	}

	public CAQUARIUM_LEVEL_UP_ACK()
	{
		Var((ushort)EVALUE.LEVEL_SETTING, new AQUARIUM_LEVEL_SETTING_DATA_BYTE());
		Var((ushort)EVALUE.LAST_LEVEL_EXP, new UIntBytes());
		Var((ushort)EVALUE.CAPACITY_LIMIT, new ByteBytes());
	}
}
