/// <summary>
/// One fish (SOCIAL2C_AQUARIUM_REFRESH_SINGLE_FISH_ACK), one field per member of
/// tagAQUARIUM_FISH_DATA in its order, then one spare byte, so the record has the 44 bytes of
/// AQUARIUM_FISH_DATA_BYTE.
/// </summary>
public class CAQUARIUM_FISH_DATA : CStructBase
{
	/// <summary>
	/// Each value is the field number that the constructor passes to Var, counting up from 0 in the
	/// same order as the Var calls, so a new field needs both a value here and a Var call in the
	/// matching place.
	/// </summary>
	public enum EVALUE
	{
		ACT_TIME_INTERVAL = 0,
		COST = 1,
		FISH_KIND = 2,
		FISH_ID = 3,
		HOST_TREASURE = 4,
		VISITOR_TREASURE = 5,
		REMNANT_BREED_TIME = 6,
		REMNANT_GROW_TIME = 7,
		LAST_HP = 8,
		MAX_HP = 9,
		HOST_SHELL_MONEY = 10,
		HOST_EXPERIENCE = 11,
		DELTA_HP = 12,
		FISH_LEVEL = 13,
		FISH_PERIOD_ON_SALE = 14,
		BREED_NUMBER_SALE_STATE = 15,
		POSITION_COIN_TYPE = 16,
		RESERVED = 17,
	}

	/// <summary>
	/// Builds the fields in declaration order: seven UIntBytes, five UShortBytes, four ByteBytes,
	/// one BoolBytes and the spare ByteBytes.
	/// </summary>
	public CAQUARIUM_FISH_DATA()
	{
		Var((ushort)EVALUE.ACT_TIME_INTERVAL, new UIntBytes());
		Var((ushort)EVALUE.COST, new UIntBytes());
		Var((ushort)EVALUE.FISH_KIND, new UIntBytes());
		Var((ushort)EVALUE.FISH_ID, new UIntBytes());
		Var((ushort)EVALUE.HOST_TREASURE, new UIntBytes());
		Var((ushort)EVALUE.VISITOR_TREASURE, new UIntBytes());
		Var((ushort)EVALUE.REMNANT_BREED_TIME, new UIntBytes());
		// The grow time is a UShortBytes, while the breed time before it is a UIntBytes.
		Var((ushort)EVALUE.REMNANT_GROW_TIME, new UShortBytes());
		Var((ushort)EVALUE.LAST_HP, new UShortBytes());
		Var((ushort)EVALUE.MAX_HP, new UShortBytes());
		Var((ushort)EVALUE.HOST_SHELL_MONEY, new UShortBytes());
		Var((ushort)EVALUE.HOST_EXPERIENCE, new UShortBytes());
		Var((ushort)EVALUE.DELTA_HP, new ByteBytes());
		Var((ushort)EVALUE.FISH_LEVEL, new ByteBytes());
		Var((ushort)EVALUE.FISH_PERIOD_ON_SALE, new ByteBytes());
		Var((ushort)EVALUE.BREED_NUMBER_SALE_STATE, new ByteBytes());
		Var((ushort)EVALUE.POSITION_COIN_TYPE, new BoolBytes());
		// RESERVED is the spare byte, declared last like any other field.
		Var((ushort)EVALUE.RESERVED, new ByteBytes());
	}
}
