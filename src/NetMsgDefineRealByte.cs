/*
 * Gives each of several fixed-size network records two views of the same memory: named typed
 * fields and one public byte field per offset, overlaid with explicit struct layout. Bytes from
 * the wire go in through SetByte and come out as a record object from GetValue. The reverse path
 * takes a record through the constructor or SetValue, then reads the bytes back with GetBytes.
 * Since both views share storage, a write through either view is seen at once by the other, in the
 * machine's native byte order. GetSize reports the byte count that SetByte reads and GetBytes
 * returns.
 */
using System;
using System.Runtime.InteropServices;

#region 재미 관련 정보 <CONTENTS_DATA>

/// <summary>
/// Typed fields fill offsets 0–13, 16–19 and 20, so bytes 14–15 and 21–23 belong to no named field
/// and are reachable only through the Byte fields.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct DanceChallengeByte : StructGInterFace
{
	/// <summary>
	/// Matches the 24 Byte fields, Byte0 through Byte23, and the length of the array GetBytes
	/// builds.
	/// </summary>
	private const int BYTESIZE = 24;
	
	//**********************************
	[FieldOffset(0)] public Int64 i64ChallengerFBIdx;
	[FieldOffset(8)] public Int16 sSongID;
	[FieldOffset(10)] public byte cChallengerGender;
	[FieldOffset(11)] public byte cChallengerEval;
	[FieldOffset(12)] public byte cChallengerGameType;
	[FieldOffset(13)] public byte cChallengerLevel;
	/// <summary>
	/// Placed at offset 16 rather than 14, which leaves bytes 14 and 15 as a gap that only Byte14
	/// and Byte15 touch.
	/// </summary>
	[FieldOffset(16)] public UInt32 iChallengerScore;
	/// <summary>
	/// Last named field; Byte21–Byte23 after it stay whatever was last written through the byte
	/// view.
	/// </summary>
	[FieldOffset(20)] public byte cPlayerEval;

	//**********************************
	
	[FieldOffset(0)] public byte Byte0;
	[FieldOffset(1)] public byte Byte1;
	[FieldOffset(2)] public byte Byte2;
	[FieldOffset(3)] public byte Byte3;
	[FieldOffset(4)] public byte Byte4;
	[FieldOffset(5)] public byte Byte5;
	[FieldOffset(6)] public byte Byte6;
	[FieldOffset(7)] public byte Byte7;
	[FieldOffset(8)] public byte Byte8;
	[FieldOffset(9)] public byte Byte9;
	[FieldOffset(10)] public byte Byte10;
	[FieldOffset(11)] public byte Byte11;
	[FieldOffset(12)] public byte Byte12;
	[FieldOffset(13)] public byte Byte13;
	[FieldOffset(14)] public byte Byte14;
	[FieldOffset(15)] public byte Byte15;
	[FieldOffset(16)] public byte Byte16;
	[FieldOffset(17)] public byte Byte17;
	[FieldOffset(18)] public byte Byte18;
	[FieldOffset(19)] public byte Byte19;
	[FieldOffset(20)] public byte Byte20;
	[FieldOffset(21)] public byte Byte21;
	[FieldOffset(22)] public byte Byte22;
	[FieldOffset(23)] public byte Byte23;
	
	/**
	 * 생성자
	 */ 
	public DanceChallengeByte(DANCE_CHALLENGE_CLIENT value)
	{
		// Assigning every Byte field first covers all 24 bytes, gaps included, so GetBytes returns
		// zeros in the unnamed slots instead of leftover data.
		Byte23 = 0; 
		Byte0 = Byte1 = Byte2 = Byte3 = Byte4 = Byte5 = Byte6 = Byte7 = Byte8 = Byte9 = Byte10 = Byte11 = Byte12 = Byte13 = Byte14 = Byte15 = Byte16 = Byte17 = Byte18 = Byte19 = Byte20 = Byte21 = Byte22 = 0;
		// The typed copies must come after the zeroing, since the zeroing writes over the same
		// memory. For example, with a native little-endian host, a score of 1000 (0x3E8) leaves
		// Byte16=0xE8, Byte17=0x03 and Byte18=Byte19=0.
		i64ChallengerFBIdx = value.i64ChallengerFBIdx;
		sSongID = value.sSongID;
		cChallengerGender = value.cChallengerGender;
		cChallengerEval = value.cChallengerEval;
		cChallengerGameType = value.cChallengerGameType;
		cChallengerLevel = value.cChallengerLevel;
		iChallengerScore = value.iChallengerScore;
		cPlayerEval = value.cPlayerEval;
	}

	/// <summary>
	/// Callers can use this to size buffers or slices before SetByte or after GetBytes.
	/// </summary>
	public int GetSize()
	{
		return BYTESIZE;
	}
    
	/// <summary>
	/// Reads bDt[0] to bDt[23] and ignores any extra elements; a shorter array throws on the first
	/// missing index. Every typed field is then decoded straight from these bytes.
	/// </summary>
	public void SetByte(byte[] bDt)
	{
		Byte0 = bDt[0];
		Byte1 = bDt[1];
		Byte2 = bDt[2];
		Byte3 = bDt[3];
		Byte4 = bDt[4];
		Byte5 = bDt[5];
		Byte6 = bDt[6];
		Byte7 = bDt[7];
		Byte8 = bDt[8];
		Byte9 = bDt[9];
		Byte10 = bDt[10];
		Byte11 = bDt[11];
		Byte12 = bDt[12];
		Byte13 = bDt[13];
		Byte14 = bDt[14];
		Byte15 = bDt[15];
		Byte16 = bDt[16];
		Byte17 = bDt[17];
		Byte18 = bDt[18];
		Byte19 = bDt[19];
		Byte20 = bDt[20];
		Byte21 = bDt[21];
		Byte22 = bDt[22];
		Byte23 = bDt[23];
	} 
	
	/// <summary>
	/// Builds a new 24-byte array on each call, so the caller's array does not change when this
	/// struct later changes.
	/// </summary>
	public byte[] GetBytes()
	{
		return new byte[] { 
			Byte0, Byte1, Byte2, Byte3, Byte4, Byte5, Byte6, Byte7, Byte8, Byte9, Byte10, Byte11, Byte12, Byte13, Byte14, 
			Byte15, Byte16, Byte17, Byte18, Byte19, Byte20, Byte21, Byte22, Byte23
		};
	}
	
	/// <summary>
	/// Reads the typed fields, so it returns the values last set through SetByte, SetValue or the
	/// constructor, whichever wrote last.
	/// </summary>
	public object GetValue()
	{
		return new DANCE_CHALLENGE_CLIENT()
		{
			sSongID = this.sSongID, i64ChallengerFBIdx = this.i64ChallengerFBIdx, 
			cChallengerGender = this.cChallengerGender, cChallengerEval = this.cChallengerEval, 
			cChallengerGameType = this.cChallengerGameType, cChallengerLevel = this.cChallengerLevel, 
			iChallengerScore = this.iChallengerScore, cPlayerEval = this.cPlayerEval
		};
	}
	
	/// <summary>
	/// Throws on the cast if value is not a DANCE_CHALLENGE_CLIENT. Only the named fields are
	/// written, so the gap bytes keep their earlier contents.
	/// </summary>
	public void SetValue(object value)
	{
		DANCE_CHALLENGE_CLIENT tDefine = (DANCE_CHALLENGE_CLIENT)value;
		sSongID = tDefine.sSongID;
		i64ChallengerFBIdx = tDefine.i64ChallengerFBIdx;
		cChallengerGender = tDefine.cChallengerGender; 
		cChallengerEval = tDefine.cChallengerEval; 
		cChallengerGameType = tDefine.cChallengerGameType; 
		cChallengerLevel = tDefine.cChallengerLevel; 
		iChallengerScore = tDefine.iChallengerScore; 
		cPlayerEval = tDefine.cPlayerEval;
	}

	/// <summary>
	/// Returns a new instance of the struct with every byte zero, as the interface type; no field
	/// of this instance is carried over.
	/// </summary>
	public StructGInterFace Clone()		// new 키워드 대신 사용
	{
		return new DanceChallengeByte() as StructGInterFace;
	}	
}
#endregion

#region 리브라 관련 정보 <CONTENTS_AQUARIUM>
/**
 * 0.0.2 수족관 게임 배경 설치 목록
 */
[StructLayout(LayoutKind.Explicit)]
public struct AQUARIUM_BACKGROUND_OBJECT_BYTE : StructGInterFace
{
	/// <summary>
	/// The named fields end at offset 13, so Byte14 and Byte15 are padding.
	/// </summary>
	private const int BYTESIZE = 16;

	[FieldOffset(0)] public uint uiItemID;
	[FieldOffset(4)] public uint uiObjectID;
	[FieldOffset(8)] public Int16 sPositionX;
	[FieldOffset(10)] public Int16 sPositionY;
	[FieldOffset(12)] public byte ucType;
	[FieldOffset(13)] public byte ucOrder;
	[FieldOffset(0)] public byte Byte0;
	[FieldOffset(1)] public byte Byte1;
	[FieldOffset(2)] public byte Byte2;
	[FieldOffset(3)] public byte Byte3;
	[FieldOffset(4)] public byte Byte4;
	[FieldOffset(5)] public byte Byte5;
	[FieldOffset(6)] public byte Byte6;
	[FieldOffset(7)] public byte Byte7;
	[FieldOffset(8)] public byte Byte8;
	[FieldOffset(9)] public byte Byte9;
	[FieldOffset(10)] public byte Byte10;
	[FieldOffset(11)] public byte Byte11;
	[FieldOffset(12)] public byte Byte12;
	[FieldOffset(13)] public byte Byte13;
	[FieldOffset(14)] public byte Byte14;
	[FieldOffset(15)] public byte Byte15;

	//**********************************

	/**
	 * 생성자
	 */ 
	public AQUARIUM_BACKGROUND_OBJECT_BYTE(tagAQUARIUM_BACKGROUND_OBJECT value)
	{
		// Zeroes all 16 bytes, the two padding bytes included, before the typed fields overwrite
		// offsets 0–13.
		Byte15 = 0; 
		Byte0 = Byte1 = Byte2 = Byte3 = Byte4 = Byte5 = Byte6 = Byte7 = Byte8 = Byte9 = Byte10 = Byte11 = Byte12 = Byte13 = Byte14 = 0;
		uiItemID = value.uiItemID;
		uiObjectID = value.uiObjectID;
		sPositionX = value.sPositionX;
		sPositionY = value.sPositionY;
		ucType = value.ucType;
		ucOrder = value.ucOrder;
	}

	public int GetSize()
	{
		return BYTESIZE;
	}
    
	/// <summary>
	/// Uses only bDt[0]–bDt[15]; an array shorter than 16 throws.
	/// </summary>
	public void SetByte(byte[] bDt)
	{
		Byte0 = bDt[0];
		Byte1 = bDt[1];
		Byte2 = bDt[2];
		Byte3 = bDt[3];
		Byte4 = bDt[4];
		Byte5 = bDt[5];
		Byte6 = bDt[6];
		Byte7 = bDt[7];
		Byte8 = bDt[8];
		Byte9 = bDt[9];
		Byte10 = bDt[10];
		Byte11 = bDt[11];
		Byte12 = bDt[12];
		Byte13 = bDt[13];
		Byte14 = bDt[14];
		Byte15 = bDt[15];
	} 
	
	public byte[] GetBytes()
	{
		return new byte[] { 
			Byte0, Byte1, Byte2, Byte3, Byte4, Byte5, Byte6, Byte7, 
			Byte8, Byte9, Byte10, Byte11, Byte12, Byte13, Byte14, Byte15 
		};
	}
	
	/// <summary>
	/// Each position and ID comes from the overlaid bytes, so after SetByte it reflects the wire
	/// data directly.
	/// </summary>
	public object GetValue()
	{
		return new tagAQUARIUM_BACKGROUND_OBJECT()
		{
			uiItemID = this.uiItemID, uiObjectID = this.uiObjectID, sPositionX = this.sPositionX, 
			sPositionY = this.sPositionY, ucType = this.ucType, ucOrder = this.ucOrder
		};
	}
	
	/// <summary>
	/// Throws if value is not a tagAQUARIUM_BACKGROUND_OBJECT; Byte14 and Byte15 are left
	/// untouched.
	/// </summary>
	public void SetValue(object value)
	{
		tagAQUARIUM_BACKGROUND_OBJECT tDefine = (tagAQUARIUM_BACKGROUND_OBJECT)value;
		uiItemID = tDefine.uiItemID;
		uiObjectID = tDefine.uiObjectID;
		sPositionX = tDefine.sPositionX;
		sPositionY = tDefine.sPositionY;
		ucType = tDefine.ucType;
		ucOrder = tDefine.ucOrder;
	}

	/**
	 * 복사
	 */
	public StructGInterFace Clone()		// new 키워드 대신 사용
	{
		// Gives back a zeroed instance, not a copy of this one.
		return new AQUARIUM_BACKGROUND_OBJECT_BYTE() as StructGInterFace;
	}
}

/**
 * 0.0.2 수족관 경험치 설정
 */
[StructLayout(LayoutKind.Explicit)]
public struct AQUARIUM_LEVEL_SETTING_DATA_BYTE : StructGInterFace
{
	/// <summary>
	/// ucLevel takes offset 8, so bytes 9–11 hold no named field but still count toward the 12.
	/// </summary>
	private const int BYTESIZE = 12;

	[FieldOffset(0)] public uint uiTotalExperience;
	[FieldOffset(4)] public int iPrize;
	[FieldOffset(8)] public byte ucLevel;
	[FieldOffset(0)] public byte Byte0;
	[FieldOffset(1)] public byte Byte1;
	[FieldOffset(2)] public byte Byte2;
	[FieldOffset(3)] public byte Byte3;
	[FieldOffset(4)] public byte Byte4;
	[FieldOffset(5)] public byte Byte5;
	[FieldOffset(6)] public byte Byte6;
	[FieldOffset(7)] public byte Byte7;
	[FieldOffset(8)] public byte Byte8;
	[FieldOffset(9)] public byte Byte9;
	[FieldOffset(10)] public byte Byte10;
	[FieldOffset(11)] public byte Byte11;

	//**********************************

	/**
	 * 생성자
	 */ 
	public AQUARIUM_LEVEL_SETTING_DATA_BYTE(tagAQUARIUM_LEVEL_SETTING_DATA value)
	{
		// Zeroing the whole 12 bytes first keeps padding bytes 9–11 at zero in GetBytes output.
		Byte11 = 0; 
		Byte0 = Byte1 = Byte2 = Byte3 = Byte4 = Byte5 = Byte6 = Byte7 = Byte8 = Byte9 = Byte10 = 0;
		uiTotalExperience = value.uiTotalExperience;
		iPrize = value.iPrize;
		ucLevel = value.ucLevel;
	}

	public int GetSize()
	{
		return BYTESIZE;
	}
    
	/// <summary>
	/// Reads twelve elements; bDt[8] alone decodes to ucLevel.
	/// </summary>
	public void SetByte(byte[] bDt)
	{
		Byte0 = bDt[0];
		Byte1 = bDt[1];
		Byte2 = bDt[2];
		Byte3 = bDt[3];
		Byte4 = bDt[4];
		Byte5 = bDt[5];
		Byte6 = bDt[6];
		Byte7 = bDt[7];
		Byte8 = bDt[8];
		Byte9 = bDt[9];
		Byte10 = bDt[10];
		Byte11 = bDt[11];
	} 
	
	public byte[] GetBytes()
	{
		return new byte[] { Byte0, Byte1, Byte2, Byte3, Byte4, Byte5, Byte6, Byte7, Byte8, Byte9, Byte10, Byte11 };
	}
	
	public object GetValue()
	{
		return new tagAQUARIUM_LEVEL_SETTING_DATA()
		{
			uiTotalExperience = this.uiTotalExperience, iPrize = this.iPrize, ucLevel = this.ucLevel
		};
	}
	
	/// <summary>
	/// Throws if value is not a tagAQUARIUM_LEVEL_SETTING_DATA; padding bytes 9–11 keep their
	/// earlier values.
	/// </summary>
	public void SetValue(object value)
	{
		tagAQUARIUM_LEVEL_SETTING_DATA tDefine = (tagAQUARIUM_LEVEL_SETTING_DATA)value;
		uiTotalExperience = tDefine.uiTotalExperience;
		iPrize = tDefine.iPrize;
		ucLevel = tDefine.ucLevel;
	}

	/**
	 * 복사
	 */
	public StructGInterFace Clone()		// new 키워드 대신 사용
	{
		return new AQUARIUM_LEVEL_SETTING_DATA_BYTE() as StructGInterFace;
	}
}


/**
 * 0.0.2 수족관 방명록 항목
 */
[StructLayout(LayoutKind.Explicit)]
public struct AQUARIUM_GUESTBOOK_BASIC_BYTE : StructGInterFace
{
	/// <summary>
	/// Layout is a 4-byte index, 15 name bytes, one byte at offset 19 and an 8-byte time at offset
	/// 20: 4 + 15 + 1 + 8 = 28.
	/// </summary>
	private const int BYTESIZE = 28;

	/// <summary>
	/// This struct has no constructor taking a record, so a filled instance comes from SetByte or
	/// SetValue on a default value.
	/// </summary>
	[FieldOffset(0)] public uint uiDBIdx;
	/// <summary>
	/// The 15 acName_ fields hold the name as raw bytes at offsets 4–18; no encoding or terminator
	/// is applied here.
	/// </summary>
	[FieldOffset(4)] public byte acName_1;
	[FieldOffset(5)] public byte acName_2;
	[FieldOffset(6)] public byte acName_3;
	[FieldOffset(7)] public byte acName_4;
	[FieldOffset(8)] public byte acName_5;
	[FieldOffset(9)] public byte acName_6;
	[FieldOffset(10)] public byte acName_7;
	[FieldOffset(11)] public byte acName_8;
	[FieldOffset(12)] public byte acName_9;
	[FieldOffset(13)] public byte acName_10;
	[FieldOffset(14)] public byte acName_11;
	[FieldOffset(15)] public byte acName_12;
	[FieldOffset(16)] public byte acName_13;
	[FieldOffset(17)] public byte acName_14;
	[FieldOffset(18)] public byte acName_15;
	/// <summary>
	/// Named but never read or written by GetValue or SetValue; only SetByte and Byte19 change it.
	/// </summary>
	[FieldOffset(19)] public byte empty;
	/// <summary>
	/// Starts at offset 20 and spans Byte20–Byte27.
	/// </summary>
	[FieldOffset(20)] public Int64 lTime;
	[FieldOffset(0)] public byte Byte0;
	[FieldOffset(1)] public byte Byte1;
	[FieldOffset(2)] public byte Byte2;
	[FieldOffset(3)] public byte Byte3;
	[FieldOffset(4)] public byte Byte4;
	[FieldOffset(5)] public byte Byte5;
	[FieldOffset(6)] public byte Byte6;
	[FieldOffset(7)] public byte Byte7;
	[FieldOffset(8)] public byte Byte8;
	[FieldOffset(9)] public byte Byte9;
	[FieldOffset(10)] public byte Byte10;
	[FieldOffset(11)] public byte Byte11;
	[FieldOffset(12)] public byte Byte12;
	[FieldOffset(13)] public byte Byte13;
	[FieldOffset(14)] public byte Byte14;
	[FieldOffset(15)] public byte Byte15;
	[FieldOffset(16)] public byte Byte16;
	[FieldOffset(17)] public byte Byte17;
	[FieldOffset(18)] public byte Byte18;
	[FieldOffset(19)] public byte Byte19;
	[FieldOffset(20)] public byte Byte20;
	[FieldOffset(21)] public byte Byte21;
	[FieldOffset(22)] public byte Byte22;
	[FieldOffset(23)] public byte Byte23;
	[FieldOffset(24)] public byte Byte24;
	[FieldOffset(25)] public byte Byte25;
	[FieldOffset(26)] public byte Byte26;
	[FieldOffset(27)] public byte Byte27;
	//**********************************

	public int GetSize()
	{
		return BYTESIZE;
	}
    
	/// <summary>
	/// Needs at least 28 bytes; a shorter array throws.
	/// </summary>
	public void SetByte(byte[] bDt)
	{
		Byte0 = bDt[0];
		Byte1 = bDt[1];
		Byte2 = bDt[2];
		Byte3 = bDt[3];
		Byte4 = bDt[4];
		Byte5 = bDt[5];
		Byte6 = bDt[6];
		Byte7 = bDt[7];
		Byte8 = bDt[8];
		Byte9 = bDt[9];
		Byte10 = bDt[10];
		Byte11 = bDt[11];
		Byte12 = bDt[12];
		Byte13 = bDt[13];
		Byte14 = bDt[14];
		Byte15 = bDt[15];
		Byte16 = bDt[16];
		Byte17 = bDt[17];
		Byte18 = bDt[18];
		Byte19 = bDt[19];
		Byte20 = bDt[20];
		Byte21 = bDt[21];
		Byte22 = bDt[22];
		Byte23 = bDt[23];
		Byte24 = bDt[24];
		Byte25 = bDt[25];
		Byte26 = bDt[26];
		Byte27 = bDt[27];
	} 
	
	/// <summary>
	/// Returns a new 28-byte array that includes the byte at offset 19.
	/// </summary>
	public byte[] GetBytes()
	{
		return new byte[] { 
			Byte0, Byte1, Byte2, Byte3, Byte4, Byte5, Byte6, Byte7, 
			Byte8, Byte9, Byte10, Byte11, Byte12, Byte13, Byte14, Byte15, 
			Byte16, Byte17, Byte18, Byte19, Byte20, Byte21, Byte22, Byte23,
			Byte24, Byte25, Byte26, Byte27
		};
	}
	
	/// <summary>
	/// The record is built with a new 15-byte array from GetName, so changing that array does not
	/// change this struct.
	/// </summary>
	public object GetValue()
	{
		return new tagAQUARIUM_GUESTBOOK_BASIC()
		{
			uiDBIdx = this.uiDBIdx, acName = this.GetName(), lTime = this.lTime
		};
	}
	
	/// <summary>
	/// Throws if value is not a tagAQUARIUM_GUESTBOOK_BASIC. Its acName must have at least 15
	/// elements, or SetName throws; extra elements are dropped.
	/// </summary>
	public void SetValue(object value)
	{
		tagAQUARIUM_GUESTBOOK_BASIC tDefine = (tagAQUARIUM_GUESTBOOK_BASIC)value;
		uiDBIdx = tDefine.uiDBIdx;
		SetName(tDefine.acName);
		lTime = tDefine.lTime;
	}

	/// <summary>
	/// Copies offsets 4–18 in order, so acName[0] is the byte at offset 4.
	/// </summary>
	private byte[] GetName()
	{
		return new byte[] { 
			acName_1, acName_2, acName_3, acName_4, acName_5, acName_6, acName_7, acName_8, 
			acName_9, acName_10, acName_11, acName_12, acName_13, acName_14, acName_15
		};
	}
	
	/// <summary>
	/// Mirrors GetName: bDt[i] goes to acName_(i+1), which sits at offset 4+i.
	/// </summary>
	private void SetName(byte[] bDt)
	{
		acName_1 = bDt[0];
		acName_2 = bDt[1];
		acName_3 = bDt[2];
		acName_4 = bDt[3];
		acName_5 = bDt[4];
		acName_6 = bDt[5];
		acName_7 = bDt[6];
		acName_8 = bDt[7];
		acName_9 = bDt[8];
		acName_10 = bDt[9];
		acName_11 = bDt[10];
		acName_12 = bDt[11];
		acName_13 = bDt[12];
		acName_14 = bDt[13];
		acName_15 = bDt[14];
	}

	/**
	 * 복사
	 */
	public StructGInterFace Clone()		// new 키워드 대신 사용
	{
		// Returns an all-zero instance; the name, index and time of this one are not copied.
		return new AQUARIUM_GUESTBOOK_BASIC_BYTE() as StructGInterFace;
	}
	
}

/**
 * 0.0.2 수족관 교류기록 항목
 */
[StructLayout(LayoutKind.Explicit)]
public struct AQUARIUM_INTERACT_RECORD_BYTE : StructGInterFace
{
	/// <summary>
	/// Five bytes with no gap: a 4-byte uiFriendID followed by one byte.
	/// </summary>
	private const int BYTESIZE = 5;

	[FieldOffset(0)] public uint uiFriendID;
	[FieldOffset(4)] public byte ucRemnantTime;
	[FieldOffset(0)] public byte Byte0;
	[FieldOffset(1)] public byte Byte1;
	[FieldOffset(2)] public byte Byte2;
	[FieldOffset(3)] public byte Byte3;
	[FieldOffset(4)] public byte Byte4;
	//**********************************
	
	/**
	 * 생성자
	 */ 
	public AQUARIUM_INTERACT_RECORD_BYTE(tagAQUARIUM_INTERACT_RECORD value)
	{
		// Byte4 shares memory with ucRemnantTime and Byte0–Byte3 with uiFriendID, so zeroing them
		// clears the whole record before the copy.
		Byte4 = 0; 
		Byte0 = Byte1 = Byte2 = Byte3 = 0;
		uiFriendID = value.uiFriendID;
		ucRemnantTime = value.ucRemnantTime;
	}

	public int GetSize()
	{
		return BYTESIZE;
	}
    
	/// <summary>
	/// Needs at least five elements; bDt[4] becomes ucRemnantTime.
	/// </summary>
	public void SetByte(byte[] bDt)
	{
		Byte0 = bDt[0];
		Byte1 = bDt[1];
		Byte2 = bDt[2];
		Byte3 = bDt[3];
		Byte4 = bDt[4];
	} 
	
	public byte[] GetBytes()
	{
		return new byte[] { Byte0, Byte1, Byte2, Byte3, Byte4 };
	}
	
	public object GetValue()
	{
		return new tagAQUARIUM_INTERACT_RECORD()
		{
			uiFriendID = this.uiFriendID, ucRemnantTime = this.ucRemnantTime
		};
	}
	
	/// <summary>
	/// Throws if value is not a tagAQUARIUM_INTERACT_RECORD. Both fields are written, so all five
	/// bytes are replaced.
	/// </summary>
	public void SetValue(object value)
	{
		tagAQUARIUM_INTERACT_RECORD tDefine = (tagAQUARIUM_INTERACT_RECORD)value;
		uiFriendID = tDefine.uiFriendID;
		ucRemnantTime = tDefine.ucRemnantTime;
	}

	/**
	 * 복사
	 */
	public StructGInterFace Clone()		// new 키워드 대신 사용
	{
		return new AQUARIUM_INTERACT_RECORD_BYTE() as StructGInterFace;
	}
}
#endregion
