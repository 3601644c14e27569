/// <summary>
/// One tank expansion step (SOCIAL2C_AQUARIUM_SINGLE_EXPAND_SETTING_DATA_ACK), laid out as
/// tagAQUARIUM_EXPAND_SETTING_DATA: its price, the level it needs and the capacity it gives.
/// </summary>
public class CAQUARIUM_EXPAND_SETTING_DATA : CStructBase
{
	public enum EVALUE
	{
		COST = 0,
		LEVEL = 1,
		CAPACITY = 2,
	}

	public CAQUARIUM_EXPAND_SETTING_DATA()
	{
		Var((ushort)EVALUE.COST, new IntBytes());
		Var((ushort)EVALUE.LEVEL, new ByteBytes());
		Var((ushort)EVALUE.CAPACITY, new ByteBytes());
	}
}
