/*
 * Declares plain aquarium-related data structs and a few other records, each only public fields
 * with no methods or checks. Being structs, every assignment or pass copies all fields, and nested
 * struct fields such as tLevelSetting are copied with them. Field widths set the only ranges: byte
 * fields hold 0 to 255, ushort fields 0 to 65535, and sbyte cStatus -128 to 127. A default
 * instance has all numbers zero, bools false and strings null.
 */
using System;

public struct tagAQUARIUM_BUY_FODDER
{
	public uint uiBuyNumber;

	public uint uiFodderID;
}

public struct tagAQUARIUM_BUY_REQ
{
	public uint uiItemID;

	public byte ucType;
}

public struct tagAQUARIUM_EXPAND_SETTING_DATA
{
	public int iCost;

	public byte ucLevel;

	public byte ucCapacity;
}

public struct tagAQUARIUM_FEED_DATA
{
	public uint uiHostID;

	public uint uiFishKind;

	public uint uiFodderKind;

	public uint uiFishID;
}

public struct tagAQUARIUM_FISH_DATA
{
	public uint uiActTimeInterval;

	public uint uiCost;

	public uint uiFishKind;

	public uint uiFishID;

	public uint uiHostTreasure;

	public uint uiVisitorTreasure;

	public uint uiRemnantBreedTime;

	public ushort usRemnantGrowTime;

	public ushort usLastHP;

	public ushort usMaxHP;

	public ushort usHostShellMoney;

	public ushort usHostExperience;

	public byte ucDeltaHP;

	public byte ucFishLevel;

	public byte ucFishPeriod_ucOnSale;

	public byte ucBreedNumber_ucSaleState;

	public bool bPosition_bCoinType;
}

public struct tagAQUARIUM_FODDER_SETTING_DATA
{
	public int iCost;

	public uint uiFodderID;

	public ushort usDeltaHP;

	public byte ucCoinType;

	public byte ucNumberPerPackage;
}

public struct tagAQUARIUM_INTERACT_RECORD
{
	public uint uiFriendID;

	public byte ucRemnantTime;
}

public struct tagAQUARIUM_LEVEL_SETTING_DATA
{
	public uint uiTotalExperience;

	public int iPrize;

	public byte ucLevel;
}

public struct tagAQUARIUM_LEVEL_UP_ACK
{
	/// <summary>
	/// Held by value, so reading tLevelSetting from an ack yields a copy; changing fields on that
	/// copy leaves the ack unchanged unless it is written back.
	/// </summary>
	public tagAQUARIUM_LEVEL_SETTING_DATA tLevelSetting;

	public uint uiLastLevelExp;

	public byte ucCapacityLimit;
}

public struct tagAQUARIUM_MATERIAL
{
	public uint uiKind;

	public byte ucNumber;
}

public struct tagAQUARIUM_MONSTER_ATTACK_ACK
{
	/// <summary>
	/// No field in this struct is typed with the enum; uiMonsterType and the others are uint, so
	/// comparing against eMT_ATTACK (0), eMT_NOT_ARRIVE (1) or eMT_TIMEOUT (2) needs a cast.
	/// </summary>
	public enum eMONSTER_TYPE
	{
		eMT_ATTACK,
		eMT_NOT_ARRIVE,
		eMT_TIMEOUT
	}

	public uint uiMonsterType;

	public uint uiMonsterMode;

	public uint uiMonsterIdx;

	public uint uiMonsterTime;
}

public struct tagAQUARIUM_MONSTER_DATA_ACK
{
	public uint uiMonsterIdx;

	public uint uiMonsterType;

	public uint uiMonsterTime;
}

public struct tagAQUARIUM_MOVE
{
	public uint uiFishID;

	public bool bDirection;
}

public struct tagAQUARIUM_PICK_UP_TREASURE_REQ
{
	public uint uiHostID;

	public uint uiFishKind;

	public uint uiFishID;

	public byte ucBonusType;
}

public struct tagAQUARIUM_PRIZE_DATA
{
	public ushort usShellMoney;

	public ushort usExperience;

	public uint uiFishID;

	public bool bIsTreasure;
}

public struct tagAQUARIUM_REFRESH_SINGLE_FISH
{
	public uint uiHostID;

	public uint uiFishID;

	public byte ucRefreshType;
}

public struct tagAQUARIUM_ROOM_STATUS
{
	public bool bIsNotEmpty;

	public bool bIsBreed;

	public bool bIsHungry;
}

public struct tagAQUARIUM_SIMPLE_FISH
{
	public uint uiFishKind;

	public uint uiFishID;

	public byte ucFishPeriod;

	public byte ucState;
}

public struct tagAQUARIUM_STAMP_GET_REWARD_ACK
{
	/// <summary>
	/// Private, so code outside this struct cannot name these values; uiRewardType stays a plain
	/// uint holding whatever number is set.
	/// </summary>
	private enum eSTAMP_REWARD_TYPE
	{
		eSRT_EXP,
		eSRT_TREASURE,
		/// <summary>
		/// eSRT_MAX is 2, one past the last of the other two members.
		/// </summary>
		eSRT_MAX
	}

	public uint uiRewardType;

	public uint uiRewardVal;

	public uint uiStampNum;
}

public struct tagAQUARIUM_STAMP_GET_REWARD_REQ
{
	public uint uiStampStatus;
}

public struct tagAQUARIUM_STAMP_INFO
{
	public uint uiContinuousDay;

	public uint uiStampNum;

	public uint uiStampStatus;
}

public struct tagAQUARIUM_USER_FUNISH_DATA
{
	/// <summary>
	/// lTime is the only 64-bit field in these structs.
	/// </summary>
	public long lTime;

	public uint uiItemID;

	public uint uiObjectID;

	public byte ucType;

	public bool bIsUsed;
}

public struct tagAQUARIUM_USER_TREASURE_DATA
{
	public uint uiTreasureID;

	public uint uiNumber;
}

public struct tagAQUARIUM_VISITOR_COPY
{
	public tagAQUARIUM_BACKGROUND_SETTING tBackground;

	public uint uiHostID;

	public uint uiExperience;

	public uint uiPopularity;

	public byte ucMaxCapacity;

	public byte ucCapacity;

	public byte ucLevel;

	public byte ucFriendShip;

	public byte ucLight;
}

public struct tagAttData
{
	/// <summary>
	/// Detail is a reference-typed string, so a default or newly declared instance holds null here.
	/// </summary>
	public int Stamps;

	public string Detail;
}

public struct tagFishGrowUp
{
	public uint uiFishKind;

	public byte ucFishPeriod;
}

public struct tagItemPrice
{
	public uint uiItemPrice;

	public byte ucCoinType;

	public byte ucDeadlineType;
}

public struct tagLCCodeData
{
	/// <summary>
	/// As with Detail, acLCCode is null in a default instance.
	/// </summary>
	public string acLCCode;
}

public struct tagMySongData
{
	public short sSongID;

	public byte ucProperty;

	/// <summary>
	/// sbyte, the only signed byte field here, so cStatus can hold negative values down to -128.
	/// </summary>
	public sbyte cStatus;

	public short sLockIdx;

	public int iLockArg;
}

public struct tagReceiveResultData
{
	public uint RewardSerialNo;

	public byte ReceiveResultCode;
}

public struct tagStampInfo
{
	public uint uiRewardSerialNo;

	public uint uiEventID;

	public int iTokenNum;

	public int iItemID;
}

public struct tagTokenData
{
	public uint EventID;

	public uint TargetID;

	public uint Progress;

	/// <summary>
	/// TokenNum and LastTokenNum are bytes, so they cap at 255, while tagStampInfo.iTokenNum is a
	/// signed int.
	/// </summary>
	public byte TokenNum;

	public byte LastTokenNum;
}
