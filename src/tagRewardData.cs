/// <summary>
/// One reward in the reward box (SOCIAL2C_MOBILE_REWARD_GET_DATA_ACK): what it is, how many, where
/// it came from, until when it can be received and whether it has been. A class, because
/// RewardMgr marks a received reward in place while walking its list.
/// </summary>
public class tagRewardData
{
	public uint RewardSerialNo;

	/// <summary>
	/// The fish, fodder or item id; the icon is picked by it and ucRewardType.
	/// </summary>
	public uint uiItemID;

	public uint ItemNum;

	/// <summary>
	/// An ENUM_REWARD_TYPE value.
	/// </summary>
	public byte ucRewardType;

	/// <summary>
	/// 0 while the reward can still be received, 1 once it has been.
	/// </summary>
	public byte ucIsReceive;

	public string EndTime;

	public string ItemName;

	public string acRewardMsg;
}
