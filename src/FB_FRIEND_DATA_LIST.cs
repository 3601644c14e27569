/// <summary>
/// One friend of the player's friend list, as FBFriendDtListBytes carries it: the name (100 bytes
/// of text), the Facebook and database ids, the level and four flags. A class, so the name buffer
/// is allocated on new and a blank record has a full-length name.
/// </summary>
public class FB_FRIEND_DATA_LIST
{
	public byte[] acPlayerName = new byte[100];	// 名稱

	public long i64FBID;	// Facebook ID

	public long i64DBIDX;	// 資料庫Index

	public short sLevel;	// 等級

	public byte ucSex;	// 性別

	public byte ucIsKO;	// 遊戲裡是否相識

	public byte ucIsKiss;	// 遊戲裡是否親密

	public byte ucOnline;	// 是否上線
}
