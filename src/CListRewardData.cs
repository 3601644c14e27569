/// <summary>
/// The rewards in the player's reward box (SOCIAL2C_MOBILE_REWARD_GET_DATA_ACK): field 1 counts
/// the rewards that are set, field 2 holds one tagRewardData per reward. There is no field 0. The
/// array always takes its full REWARD_MAX slots.
/// </summary>
public class CListRewardData : CStructBase
{
	private const ushort REWARD_MAX = 16;

	public enum EVALUE
	{
		REWARD_NUM = 1,
		REWARD = 2,
	}

	public CListRewardData()
	{
		Var((ushort)EVALUE.REWARD_NUM, new UShortBytes());
		Arr((ushort)EVALUE.REWARD, new REWARD_DATA_BYTE(), REWARD_MAX);
	}
}
