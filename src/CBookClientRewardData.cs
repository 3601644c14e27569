/// <summary>
/// The prizes on the attendance books' stamps (SOCIAL2C_MOBILE_ATTENDANCEBOOK_GET_REWARD_DATA_ACK):
/// field 1 counts the prizes that are set, field 2 holds one tagBookClientRewardData per prize.
/// There is no field 0. The array always takes its full REWARD_MAX slots.
/// </summary>
public class CBookClientRewardData : CStructBase
{
	private const ushort REWARD_MAX = 40;

	public enum EVALUE
	{
		REWARD_NUM = 1,
		REWARD = 2,
	}

	public CBookClientRewardData()
	{
		Var((ushort)EVALUE.REWARD_NUM, new UShortBytes());
		Arr((ushort)EVALUE.REWARD, new BOOK_CLIENT_REWARD_DATA_BYTE(), REWARD_MAX);
	}
}
