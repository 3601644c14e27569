/// <summary>
/// The prize on one stamp of an attendance book (SOCIAL2C_MOBILE_ATTENDANCEBOOK_GET_REWARD_DATA_ACK):
/// the book's event, the stamp's token number and the item given there. A class, because
/// RewardMgr.GetClientRewardData returns null when no stamp matches.
/// </summary>
public class tagBookClientRewardData
{
	public uint RewardID;

	public uint uiEventID;

	public uint uiItemID;

	public byte ucTokenNum;

	/// <summary>
	/// An ENUM_REWARD_TYPE value.
	/// </summary>
	public byte ucRewardType;

	public string acItemName;
}
