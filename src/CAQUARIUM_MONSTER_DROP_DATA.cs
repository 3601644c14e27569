/// <summary>
/// The end of a monster fight (C2SOCIAL eFish_Tank_Attack_Monster_Over), laid out as
/// tagAQUARIUM_MONSTER_DROP_DATA: the monster, the experience, the five gem counts, the win flag.
/// </summary>
public class CAQUARIUM_MONSTER_DROP_DATA : CStructBase
{
	private const ushort GEM_MAX = 5;

	public enum EVALUE
	{
		MONSTER_IDX = 0,
		EXP_COUNT = 1,
		GEM = 2,
		WIN = 3,
	}

	public CAQUARIUM_MONSTER_DROP_DATA()
	{
		Var((ushort)EVALUE.MONSTER_IDX, new UIntBytes());
		Var((ushort)EVALUE.EXP_COUNT, new UIntBytes());
		Arr((ushort)EVALUE.GEM, new UIntBytes(), GEM_MAX);
		Var((ushort)EVALUE.WIN, new ByteBytes());
	}
}
