/// <summary>
/// A pick-up request (C2SOCIAL eFish_Tank_Take), laid out as tagAQUARIUM_PICK_UP_TREASURE_REQ:
/// host, fish kind, fish, bonus type.
/// </summary>
public class CAQUARIUM_PICK_UP_TREASURE_REQ : CStructBase
{
	public enum EVALUE
	{
		HOST_ID = 0,
		FISH_KIND = 1,
		FISH_ID = 2,
		BONUS_TYPE = 3,
	}

	public CAQUARIUM_PICK_UP_TREASURE_REQ()
	{
		Var((ushort)EVALUE.HOST_ID, new UIntBytes());
		Var((ushort)EVALUE.FISH_KIND, new UIntBytes());
		Var((ushort)EVALUE.FISH_ID, new UIntBytes());
		Var((ushort)EVALUE.BONUS_TYPE, new ByteBytes());
	}
}
