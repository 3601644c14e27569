/// <summary>
/// A request to move a fish between tank and depot (C2SOCIAL eFish_Tank_Move_Fish_Req), laid out
/// as tagAQUARIUM_MOVE: the fish, then the direction flag.
/// </summary>
public class CAQUARIUM_MOVE : CStructBase
{
	public enum EVALUE
	{
		FISH_ID = 0,
		DIRECTION = 1,
	}

	public CAQUARIUM_MOVE()
	{
		Var((ushort)EVALUE.FISH_ID, new UIntBytes());
		Var((ushort)EVALUE.DIRECTION, new BoolBytes());
	}
}
