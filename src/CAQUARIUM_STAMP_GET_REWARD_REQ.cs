/// <summary>
/// A stamp reward claim (C2SOCIAL eFish_Tank_Stamp_Get_Reward), laid out as
/// tagAQUARIUM_STAMP_GET_REWARD_REQ: which of the three prize stamps is claimed.
/// </summary>
public class CAQUARIUM_STAMP_GET_REWARD_REQ : CStructBase
{
	public enum EVALUE
	{
		STAMP_STATUS = 0,
	}

	public CAQUARIUM_STAMP_GET_REWARD_REQ()
	{
		Var((ushort)EVALUE.STAMP_STATUS, new UIntBytes());
	}
}
