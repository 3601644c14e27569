/// <summary>
/// What a fish drops (SOCIAL2C_AQUARIUM_PICK_UP_TREASURE_ACK), laid out as tagAQUARIUM_PRIZE_DATA.
/// </summary>
public class CAQUARIUM_PRIZE_DATA : CStructBase
{
	public enum EVALUE
	{
		SHELL_MONEY = 0,
		EXPERIENCE = 1,
		FISH_ID = 2,
		IS_TREASURE = 3,
	}

	public CAQUARIUM_PRIZE_DATA()
	{
		Var((ushort)EVALUE.SHELL_MONEY, new UShortBytes());
		Var((ushort)EVALUE.EXPERIENCE, new UShortBytes());
		Var((ushort)EVALUE.FISH_ID, new UIntBytes());
		Var((ushort)EVALUE.IS_TREASURE, new BoolBytes());
	}
}
