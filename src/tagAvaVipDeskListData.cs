public class tagAvaVipDeskListData : System.IComparable<tagAvaVipDeskListData>
{
	public long i64RoomID;	//房间ID
	public long i64MasterDBIdx;
	public long i64MasterFbIdx;	//房间创建者信息
	/// <summary>
	/// Fixed at five slots; the host is not counted here.
	/// </summary>
	public long[] i64MemberFBIdx = new long[5];	//成员信息(不包括房主的)
	public byte ucMasterSex;	//房主性别
	public byte[] acMasterName = new byte[100];	//房主名字
	public short sMasterArea;	//房主地区
	public byte ucMemberNum;	//人数
	public byte[] ucMemberSex = new byte[5];	//成员性别
	public byte[] acDeskName = new byte[100];	//桌子名字
	public byte ucServerNO;	//房间所在服务器
	public byte ucGameType;	//游戏模式
	public byte ucDanceKind;		//舞曲种类
	public byte ucDanceLV;		//舞曲等级
	public byte ucLimitSex;	//限制性别
	public byte ucBGStyle;	//背景风格
	public byte ucPlayerStyle;	//玩家风格
	public uint uiTodayDance;	//今日跳舞次数
	public uint uiAllDanceNum;	//累计跳舞次数
	public uint uiDanceScore;  //累计加分
	public ushort usMasterLV;	//房主等级
	public bool bAct1;	//是否有祝贺
	public bool bAct2;	//是否有表情
	public bool bAct3;	//是否有投掷
	public bool bAct4;	//是否有炸弹
	public bool bFriendDesk;
	public bool bShowDanceRecord;
	
	public int CompareTo( tagAvaVipDeskListData other )
	{
		// A null other compares equal to this entry rather than ordering before or after it, so a
		// list holding nulls keeps them wherever the sort leaves them.
		if( other == null )
		{
			return 0;
		}
		// Orders by host region only, ascending; entries from the same region compare equal, and
		// List.Sort is unstable, so their relative order may change.
		if( sMasterArea < other.sMasterArea )
		{
			return -1;
		}
		else if( sMasterArea > other.sMasterArea )
		{
			return 1;
		}
		return 0;
	}
}
