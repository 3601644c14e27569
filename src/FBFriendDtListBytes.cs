/*
 * Converts one 128-byte friend-list record between a raw byte buffer and the typed
 * FB_FRIEND_DATA_LIST object. An explicit layout puts two views on the same memory. One view is
 * the named fields: a 100-byte name, two 64-bit IDs, a 16-bit level and four single-byte flags.
 * The other is Byte0 to Byte127, one field per offset. SetByte fills the raw view so GetValue can
 * read the typed fields, and SetValue writes the typed fields so GetBytes returns the packed
 * bytes. No conversion happens on the way: writing a byte field changes whatever typed field
 * shares its offset, and writing a typed field changes its bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;


/// <summary>
/// Explicit layout is what makes the overlay work. Each FieldOffset pins a field to an absolute
/// byte position, so Byte116 and one half of sLevel are the same storage. Moving or resizing any
/// typed field changes which raw bytes it reads, so these offsets must match the packing of whoever
/// produces the buffer.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
internal struct FBFriendDtListBytes : StructGInterFace	// 動態資料列表
{
	/// <summary>
	/// Record length returned by GetSize. It equals the highest overlay offset plus one (127 + 1),
	/// so it must change together with the Byte fields and the per-byte assignments in SetByte and
	/// GetBytes.
	/// </summary>
	const int BYTESIZE = 128;
	/// <summary>
	/// acMasterName_0 through acMasterName_99 hold the name as 100 raw bytes at offsets 0 to 99.
	/// This struct applies no text encoding or terminator handling; GetName and SetName only move
	/// bytes.
	/// </summary>
	[FieldOffset(0)] public byte acMasterName_0;
	[FieldOffset(1)] public byte acMasterName_1;
    [FieldOffset(2)] public byte acMasterName_2;
    [FieldOffset(3)] public byte acMasterName_3;
    [FieldOffset(4)] public byte acMasterName_4;
    [FieldOffset(5)] public byte acMasterName_5;
    [FieldOffset(6)] public byte acMasterName_6;
    [FieldOffset(7)] public byte acMasterName_7;
    [FieldOffset(8)] public byte acMasterName_8;
    [FieldOffset(9)] public byte acMasterName_9;
    [FieldOffset(10)] public byte acMasterName_10;
    [FieldOffset(11)] public byte acMasterName_11;
    [FieldOffset(12)] public byte acMasterName_12;
    [FieldOffset(13)] public byte acMasterName_13;
    [FieldOffset(14)] public byte acMasterName_14;
    [FieldOffset(15)] public byte acMasterName_15;
    [FieldOffset(16)] public byte acMasterName_16;
    [FieldOffset(17)] public byte acMasterName_17;
    [FieldOffset(18)] public byte acMasterName_18;
    [FieldOffset(19)] public byte acMasterName_19;
    [FieldOffset(20)] public byte acMasterName_20;
    [FieldOffset(21)] public byte acMasterName_21;
    [FieldOffset(22)] public byte acMasterName_22;
    [FieldOffset(23)] public byte acMasterName_23;
    [FieldOffset(24)] public byte acMasterName_24;
    [FieldOffset(25)] public byte acMasterName_25;
    [FieldOffset(26)] public byte acMasterName_26;
    [FieldOffset(27)] public byte acMasterName_27;
    [FieldOffset(28)] public byte acMasterName_28;
    [FieldOffset(29)] public byte acMasterName_29;
    [FieldOffset(30)] public byte acMasterName_30;
    [FieldOffset(31)] public byte acMasterName_31;
    [FieldOffset(32)] public byte acMasterName_32;
    [FieldOffset(33)] public byte acMasterName_33;
    [FieldOffset(34)] public byte acMasterName_34;
    [FieldOffset(35)] public byte acMasterName_35;
    [FieldOffset(36)] public byte acMasterName_36;
    [FieldOffset(37)] public byte acMasterName_37;
    [FieldOffset(38)] public byte acMasterName_38;
    [FieldOffset(39)] public byte acMasterName_39;
    [FieldOffset(40)] public byte acMasterName_40;
    [FieldOffset(41)] public byte acMasterName_41;
    [FieldOffset(42)] public byte acMasterName_42;
    [FieldOffset(43)] public byte acMasterName_43;
    [FieldOffset(44)] public byte acMasterName_44;
    [FieldOffset(45)] public byte acMasterName_45;
    [FieldOffset(46)] public byte acMasterName_46;
    [FieldOffset(47)] public byte acMasterName_47;
    [FieldOffset(48)] public byte acMasterName_48;
    [FieldOffset(49)] public byte acMasterName_49;
    [FieldOffset(50)] public byte acMasterName_50;
    [FieldOffset(51)] public byte acMasterName_51;
    [FieldOffset(52)] public byte acMasterName_52;
    [FieldOffset(53)] public byte acMasterName_53;
    [FieldOffset(54)] public byte acMasterName_54;
    [FieldOffset(55)] public byte acMasterName_55;
    [FieldOffset(56)] public byte acMasterName_56;
    [FieldOffset(57)] public byte acMasterName_57;
    [FieldOffset(58)] public byte acMasterName_58;
    [FieldOffset(59)] public byte acMasterName_59;
    [FieldOffset(60)] public byte acMasterName_60;
    [FieldOffset(61)] public byte acMasterName_61;
    [FieldOffset(62)] public byte acMasterName_62;
    [FieldOffset(63)] public byte acMasterName_63;
    [FieldOffset(64)] public byte acMasterName_64;
    [FieldOffset(65)] public byte acMasterName_65;
    [FieldOffset(66)] public byte acMasterName_66;
    [FieldOffset(67)] public byte acMasterName_67;
    [FieldOffset(68)] public byte acMasterName_68;
    [FieldOffset(69)] public byte acMasterName_69;
    [FieldOffset(70)] public byte acMasterName_70;
    [FieldOffset(71)] public byte acMasterName_71;
    [FieldOffset(72)] public byte acMasterName_72;
    [FieldOffset(73)] public byte acMasterName_73;
    [FieldOffset(74)] public byte acMasterName_74;
    [FieldOffset(75)] public byte acMasterName_75;
    [FieldOffset(76)] public byte acMasterName_76;
    [FieldOffset(77)] public byte acMasterName_77;
    [FieldOffset(78)] public byte acMasterName_78;
    [FieldOffset(79)] public byte acMasterName_79;
    [FieldOffset(80)] public byte acMasterName_80;
    [FieldOffset(81)] public byte acMasterName_81;
    [FieldOffset(82)] public byte acMasterName_82;
    [FieldOffset(83)] public byte acMasterName_83;
    [FieldOffset(84)] public byte acMasterName_84;
    [FieldOffset(85)] public byte acMasterName_85;
    [FieldOffset(86)] public byte acMasterName_86;
    [FieldOffset(87)] public byte acMasterName_87;
    [FieldOffset(88)] public byte acMasterName_88;
    [FieldOffset(89)] public byte acMasterName_89;
    [FieldOffset(90)] public byte acMasterName_90;
    [FieldOffset(91)] public byte acMasterName_91;
    [FieldOffset(92)] public byte acMasterName_92;
    [FieldOffset(93)] public byte acMasterName_93;
    [FieldOffset(94)] public byte acMasterName_94;
    [FieldOffset(95)] public byte acMasterName_95;
    [FieldOffset(96)] public byte acMasterName_96;
    [FieldOffset(97)] public byte acMasterName_97;
    [FieldOffset(98)] public byte acMasterName_98;
    [FieldOffset(99)] public byte acMasterName_99;

	/// <summary>
	/// The two 64-bit IDs occupy offsets 100–107 and 108–115, with no padding after the name, so
	/// they sit at offsets that are not multiples of 8. Their byte order is the host's, because
	/// they are read straight from memory that SetByte filled.
	/// </summary>
	[FieldOffset(100)]	public long		i64FBID;					// Facebook ID
	[FieldOffset(108)]	public long		i64DBIDX;					// 資料庫Index
	/// <summary>
	/// sLevel spans offsets 116 and 117. On a little-endian host, bDt[116] = 0x05 and bDt[117] =
	/// 0x00 give sLevel 5, while bDt[116] = 0x00 and bDt[117] = 0x01 give 256.
	/// </summary>
	[FieldOffset(116)]	public short	sLevel;						// 等級
	[FieldOffset(118)]	public byte		ucSex;						// 性別
	[FieldOffset(119)]	public byte		ucIsKO;						// 遊戲裡是否相識
	[FieldOffset(120)]	public byte		ucIsKiss;					// 遊戲裡是否親密
	/// <summary>
	/// The four flags are single bytes at offsets 118 to 121 and are copied as they are, with no
	/// check that they hold 0 or 1. Offsets 122 to 127 have no typed field and are reachable only
	/// as Byte122 to Byte127. As a result, GetValue drops them and SetValue leaves them unchanged.
	/// </summary>
	[FieldOffset(121)]	public byte		ucOnline;					// 是否上線

	/// <summary>
	/// Byte0 to Byte127 alias the whole record, one byte per offset. Byte0 to Byte99 share storage
	/// with the name bytes, and Byte100 onward share storage with the IDs, level and flags. They
	/// let SetByte and GetBytes move the record without knowing its typed layout.
	/// </summary>
	[FieldOffset(0)]	public byte		Byte0;
	[FieldOffset(1)]	public byte		Byte1;
	[FieldOffset(2)]	public byte		Byte2;
	[FieldOffset(3)]	public byte		Byte3;
	[FieldOffset(4)]	public byte		Byte4;
	[FieldOffset(5)]	public byte		Byte5;
	[FieldOffset(6)]	public byte		Byte6;
	[FieldOffset(7)]	public byte		Byte7;
	[FieldOffset(8)]	public byte		Byte8;
	[FieldOffset(9)]	public byte		Byte9;
	[FieldOffset(10)]	public byte		Byte10;
	[FieldOffset(11)]	public byte		Byte11;
	[FieldOffset(12)]	public byte		Byte12;
	[FieldOffset(13)]	public byte		Byte13;
	[FieldOffset(14)]	public byte		Byte14;
	[FieldOffset(15)]	public byte		Byte15;
	[FieldOffset(16)]	public byte		Byte16;
	[FieldOffset(17)]	public byte		Byte17;
	[FieldOffset(18)]	public byte		Byte18;
	[FieldOffset(19)]	public byte		Byte19;
	[FieldOffset(20)]	public byte		Byte20;
	[FieldOffset(21)]	public byte		Byte21;
	[FieldOffset(22)]	public byte		Byte22;
	[FieldOffset(23)]	public byte		Byte23;
	[FieldOffset(24)]	public byte		Byte24;
	[FieldOffset(25)]	public byte		Byte25;
	[FieldOffset(26)]	public byte		Byte26;
	[FieldOffset(27)]	public byte		Byte27;
	[FieldOffset(28)]	public byte		Byte28;
	[FieldOffset(29)]	public byte		Byte29;
	[FieldOffset(30)]	public byte		Byte30;
	[FieldOffset(31)]	public byte		Byte31;
	[FieldOffset(32)]	public byte		Byte32;
	[FieldOffset(33)]	public byte		Byte33;
	[FieldOffset(34)]	public byte		Byte34;
	[FieldOffset(35)]	public byte		Byte35;
	[FieldOffset(36)]	public byte		Byte36;
	[FieldOffset(37)]	public byte		Byte37;
	[FieldOffset(38)]	public byte		Byte38;
	[FieldOffset(39)]	public byte		Byte39;
	[FieldOffset(40)]	public byte		Byte40;
	[FieldOffset(41)]	public byte		Byte41;
	[FieldOffset(42)]	public byte		Byte42;
	[FieldOffset(43)]	public byte		Byte43;
	[FieldOffset(44)]	public byte		Byte44;
	[FieldOffset(45)]	public byte		Byte45;
	[FieldOffset(46)]	public byte		Byte46;
	[FieldOffset(47)]	public byte		Byte47;
	[FieldOffset(48)]	public byte		Byte48;
	[FieldOffset(49)]	public byte		Byte49;
	[FieldOffset(50)]	public byte		Byte50;
	[FieldOffset(51)]	public byte		Byte51;
	[FieldOffset(52)]	public byte		Byte52;
	[FieldOffset(53)]	public byte		Byte53;
	[FieldOffset(54)]	public byte		Byte54;
	[FieldOffset(55)]	public byte		Byte55;
	[FieldOffset(56)]	public byte		Byte56;
	[FieldOffset(57)]	public byte		Byte57;
	[FieldOffset(58)]	public byte		Byte58;
	[FieldOffset(59)]	public byte		Byte59;
	[FieldOffset(60)]	public byte		Byte60;
	[FieldOffset(61)]	public byte		Byte61;
	[FieldOffset(62)]	public byte		Byte62;
	[FieldOffset(63)]	public byte		Byte63;
	[FieldOffset(64)]	public byte		Byte64;
	[FieldOffset(65)]	public byte		Byte65;
	[FieldOffset(66)]	public byte		Byte66;
	[FieldOffset(67)]	public byte		Byte67;
	[FieldOffset(68)]	public byte		Byte68;
	[FieldOffset(69)]	public byte		Byte69;
	[FieldOffset(70)]	public byte		Byte70;
	[FieldOffset(71)]	public byte		Byte71;
	[FieldOffset(72)]	public byte		Byte72;
	[FieldOffset(73)]	public byte		Byte73;
	[FieldOffset(74)]	public byte		Byte74;
	[FieldOffset(75)]	public byte		Byte75;
	[FieldOffset(76)]	public byte		Byte76;
	[FieldOffset(77)]	public byte		Byte77;
	[FieldOffset(78)]	public byte		Byte78;
	[FieldOffset(79)]	public byte		Byte79;
	[FieldOffset(80)]	public byte		Byte80;
	[FieldOffset(81)]	public byte		Byte81;
	[FieldOffset(82)]	public byte		Byte82;
	[FieldOffset(83)]	public byte		Byte83;
	[FieldOffset(84)]	public byte		Byte84;
	[FieldOffset(85)]	public byte		Byte85;
	[FieldOffset(86)]	public byte		Byte86;
	[FieldOffset(87)]	public byte		Byte87;
	[FieldOffset(88)]	public byte		Byte88;
	[FieldOffset(89)]	public byte		Byte89;
	[FieldOffset(90)]	public byte		Byte90;
	[FieldOffset(91)]	public byte		Byte91;
	[FieldOffset(92)]	public byte		Byte92;
	[FieldOffset(93)]	public byte		Byte93;
	[FieldOffset(94)]	public byte		Byte94;
	[FieldOffset(95)]	public byte		Byte95;
	[FieldOffset(96)]	public byte		Byte96;
	[FieldOffset(97)]	public byte		Byte97;
	[FieldOffset(98)]	public byte		Byte98;
	[FieldOffset(99)]	public byte		Byte99;
	[FieldOffset(100)]	public byte		Byte100;
	[FieldOffset(101)]	public byte		Byte101;
	[FieldOffset(102)]	public byte		Byte102;
	[FieldOffset(103)]	public byte		Byte103;
	[FieldOffset(104)]	public byte		Byte104;
	[FieldOffset(105)]	public byte		Byte105;
	[FieldOffset(106)]	public byte		Byte106;
	[FieldOffset(107)]	public byte		Byte107;
	[FieldOffset(108)]	public byte		Byte108;
	[FieldOffset(109)]	public byte		Byte109;
	[FieldOffset(110)]	public byte		Byte110;
	[FieldOffset(111)]	public byte		Byte111;
	[FieldOffset(112)]	public byte		Byte112;
	[FieldOffset(113)]	public byte		Byte113;
	[FieldOffset(114)]	public byte		Byte114;
	[FieldOffset(115)]	public byte		Byte115;
	[FieldOffset(116)]	public byte		Byte116;
	[FieldOffset(117)]	public byte		Byte117;
	[FieldOffset(118)]	public byte		Byte118;
	[FieldOffset(119)]	public byte		Byte119;
	[FieldOffset(120)]	public byte		Byte120;
	[FieldOffset(121)]	public byte		Byte121;
	[FieldOffset(122)]	public byte		Byte122;
	[FieldOffset(123)]	public byte		Byte123;
	[FieldOffset(124)]	public byte		Byte124;
	[FieldOffset(125)]	public byte		Byte125;
	[FieldOffset(126)]	public byte		Byte126;
	[FieldOffset(127)]	public byte		Byte127;
	/// <summary>取得封包大小</summary>
	public int GetSize()
	{
		// Returns the fixed record length, 128, for every instance regardless of content. It is
		// not a count of the bytes that are in use.
		return BYTESIZE;
	}
	/// <summary>設定BYTE陣列資料</summary>
	public void SetByte(byte[] bDt)
	{
		// Copies bDt[0] through bDt[127] into the overlay, which sets every typed field at the
		// same time. bDt must hold at least 128 elements. A shorter array throws
		// IndexOutOfRangeException after the earlier bytes are already written, leaving the record
		// partly updated. A null array throws NullReferenceException before anything changes.
		// Elements past index 127 are ignored. Because this is a struct, the call changes only the
		// variable or boxed instance it is invoked on.
		this.Byte0 = bDt[0];
		this.Byte1 = bDt[1];
		this.Byte2 = bDt[2];
		this.Byte3 = bDt[3];
		this.Byte4 = bDt[4];
		this.Byte5 = bDt[5];
		this.Byte6 = bDt[6];
		this.Byte7 = bDt[7];
		this.Byte8 = bDt[8];
		this.Byte9 = bDt[9];
		this.Byte10 = bDt[10];
		this.Byte11 = bDt[11];
		this.Byte12 = bDt[12];
		this.Byte13 = bDt[13];
		this.Byte14 = bDt[14];
		this.Byte15 = bDt[15];
		this.Byte16 = bDt[16];
		this.Byte17 = bDt[17];
		this.Byte18 = bDt[18];
		this.Byte19 = bDt[19];
		this.Byte20 = bDt[20];
		this.Byte21 = bDt[21];
		this.Byte22 = bDt[22];
		this.Byte23 = bDt[23];
		this.Byte24 = bDt[24];
		this.Byte25 = bDt[25];
		this.Byte26 = bDt[26];
		this.Byte27 = bDt[27];
		this.Byte28 = bDt[28];
		this.Byte29 = bDt[29];
		this.Byte30 = bDt[30];
		this.Byte31 = bDt[31];
		this.Byte32 = bDt[32];
		this.Byte33 = bDt[33];
		this.Byte34 = bDt[34];
		this.Byte35 = bDt[35];
		this.Byte36 = bDt[36];
		this.Byte37 = bDt[37];
		this.Byte38 = bDt[38];
		this.Byte39 = bDt[39];
		this.Byte40 = bDt[40];
		this.Byte41 = bDt[41];
		this.Byte42 = bDt[42];
		this.Byte43 = bDt[43];
		this.Byte44 = bDt[44];
		this.Byte45 = bDt[45];
		this.Byte46 = bDt[46];
		this.Byte47 = bDt[47];
		this.Byte47 = bDt[47];
		this.Byte48 = bDt[48];
		this.Byte49 = bDt[49];
		this.Byte50 = bDt[50];
		this.Byte51 = bDt[51];
		this.Byte52 = bDt[52];
		this.Byte53 = bDt[53];
		this.Byte54 = bDt[54];
		this.Byte55 = bDt[55];
		this.Byte56 = bDt[56];
		this.Byte57 = bDt[57];
		this.Byte58 = bDt[58];
		this.Byte59 = bDt[59];
		this.Byte60 = bDt[60];
		this.Byte61 = bDt[61];
		this.Byte62 = bDt[62];
		this.Byte63 = bDt[63];
		this.Byte64 = bDt[64];
		this.Byte65 = bDt[65];
		this.Byte66 = bDt[66];
		this.Byte67 = bDt[67];
		this.Byte68 = bDt[68];
		this.Byte69 = bDt[69];
		this.Byte70 = bDt[70];
		this.Byte71 = bDt[71];
		this.Byte72 = bDt[72];
		this.Byte73 = bDt[73];
		this.Byte74 = bDt[74];
		this.Byte75 = bDt[75];
		this.Byte76 = bDt[76];
		this.Byte77 = bDt[77];
		this.Byte78 = bDt[78];
		this.Byte79 = bDt[79];
		this.Byte80 = bDt[80];
		this.Byte81 = bDt[81];
		this.Byte82 = bDt[82];
		this.Byte83 = bDt[83];
		this.Byte84 = bDt[84];
		this.Byte85 = bDt[85];
		this.Byte86 = bDt[86];
		this.Byte87 = bDt[87];
		this.Byte88 = bDt[88];
		this.Byte89 = bDt[89];
		this.Byte90 = bDt[90];
		this.Byte91 = bDt[91];
		this.Byte92 = bDt[92];
		this.Byte93 = bDt[93];
		this.Byte94 = bDt[94];
		this.Byte95 = bDt[95];
		this.Byte96 = bDt[96];
		this.Byte97 = bDt[97];
		this.Byte98 = bDt[98];
		this.Byte99 = bDt[99];
		this.Byte100 = bDt[100];
		this.Byte101 = bDt[101];
		this.Byte102 = bDt[102];
		this.Byte103 = bDt[103];
		this.Byte104 = bDt[104];
		this.Byte105 = bDt[105];
		this.Byte106 = bDt[106];
		this.Byte107 = bDt[107];
		this.Byte108 = bDt[108];
		this.Byte109 = bDt[109];
		this.Byte110 = bDt[110];
		this.Byte111 = bDt[111];
		this.Byte112 = bDt[112];
		this.Byte113 = bDt[113];
		this.Byte114 = bDt[114];
		this.Byte115 = bDt[115];
		this.Byte116 = bDt[116];
		this.Byte117 = bDt[117];
		this.Byte118 = bDt[118];
		this.Byte119 = bDt[119];
		this.Byte120 = bDt[120];
		this.Byte121 = bDt[121];
		this.Byte122 = bDt[122];
		this.Byte123 = bDt[123];
		this.Byte124 = bDt[124];
		this.Byte125 = bDt[125];
		this.Byte126 = bDt[126];
		this.Byte127 = bDt[127];
	}
	/// <summary>取得BYTE陣列資料</summary>
	public byte[] GetBytes()
	{
		// Builds a new 128-element array in offset order on each call, so the caller may keep or
		// modify it without affecting this record. The bytes reflect whatever SetByte or SetValue
		// last stored, including offsets 122 to 127.
		byte[] bDt = { this.Byte0,this.Byte1,this.Byte2,this.Byte3,this.Byte4,this.Byte5,this.Byte6,this.Byte7,this.Byte8,this.Byte9,this.Byte10,this.Byte11,this.Byte12,this.Byte13,this.Byte14,this.Byte15,this.Byte16,this.Byte17,this.Byte18,this.Byte19,this.Byte20,this.Byte21,this.Byte22,this.Byte23,this.Byte24,this.Byte25,this.Byte26,this.Byte27,this.Byte28,this.Byte29,this.Byte30,this.Byte31,this.Byte32,this.Byte33,this.Byte34,this.Byte35,this.Byte36,this.Byte37,this.Byte38,this.Byte39,this.Byte40,this.Byte41,this.Byte42,this.Byte43,this.Byte44,this.Byte45,this.Byte46,this.Byte47,this.Byte48,this.Byte49,this.Byte50,this.Byte51,this.Byte52,this.Byte53,this.Byte54,this.Byte55,this.Byte56,this.Byte57,this.Byte58,this.Byte59,this.Byte60,this.Byte61,this.Byte62,this.Byte63,this.Byte64,this.Byte65,this.Byte66,this.Byte67,this.Byte68,this.Byte69,this.Byte70,this.Byte71,this.Byte72,this.Byte73,this.Byte74,this.Byte75,this.Byte76,this.Byte77,this.Byte78,this.Byte79,this.Byte80,this.Byte81,this.Byte82,this.Byte83,this.Byte84,this.Byte85,this.Byte86,this.Byte87,this.Byte88,this.Byte89,this.Byte90,this.Byte91,this.Byte92,this.Byte93,this.Byte94,this.Byte95,this.Byte96,this.Byte97,this.Byte98,this.Byte99,this.Byte100,this.Byte101,this.Byte102,this.Byte103,this.Byte104,this.Byte105,this.Byte106,this.Byte107,this.Byte108,this.Byte109,this.Byte110,this.Byte111,this.Byte112,this.Byte113,this.Byte114,this.Byte115,this.Byte116,this.Byte117,this.Byte118,this.Byte119,this.Byte120,this.Byte121,this.Byte122,this.Byte123,this.Byte124,this.Byte125,this.Byte126,this.Byte127,};
		return bDt;
	}
	/// <summary>取得資料結構</summary>
	public object GetValue()
	{
		// Converts the record into a typed FB_FRIEND_DATA_LIST, returned as object. Each typed
		// field is copied from its overlaid slot. Only the name goes through GetName, which hands
		// over a fresh 100-byte array, so the result does not share storage with this struct.
		// Bytes 122 to 127 are not carried into the result.
		FB_FRIEND_DATA_LIST ds = new FB_FRIEND_DATA_LIST();
		ds.acPlayerName = this.GetName();
		ds.i64FBID = this.i64FBID;
		ds.i64DBIDX = this.i64DBIDX;
		ds.sLevel = this.sLevel;
		ds.ucSex = this.ucSex;
		ds.ucIsKO = this.ucIsKO;
		ds.ucIsKiss = this.ucIsKiss;
		ds.ucOnline = this.ucOnline;
		return ds;
	}
	/// <summary>設定資料結構資料</summary>
	public void SetValue(object value)
	{
		// Any value that is not an FB_FRIEND_DATA_LIST, null included, is replaced by a newly
		// constructed one instead of failing at the cast. The fields below are then copied from
		// that fresh value.
		FB_FRIEND_DATA_LIST ds = value is FB_FRIEND_DATA_LIST ? (FB_FRIEND_DATA_LIST)value : new FB_FRIEND_DATA_LIST();

		// The name is written first through SetName, which needs acPlayerName to hold at least 100
		// bytes. A shorter array throws partway, after some name bytes have changed and before the
		// IDs, level and flags are touched. Only the first 100 elements are used.
		this.SetName(ds.acPlayerName);
		// Writing the typed fields also rewrites Byte100 through Byte121. A following GetBytes
		// therefore returns these values packed at their offsets in host byte order. Bytes 122 to
		// 127 keep whatever they held before.
		this.i64FBID = ds.i64FBID;
		this.i64DBIDX = ds.i64DBIDX;
		this.sLevel = ds.sLevel;
		this.ucSex = ds.ucSex;
		this.ucIsKO = ds.ucIsKO;
		this.ucIsKiss = ds.ucIsKiss;
		this.ucOnline = ds.ucOnline;
	}
	/// <summary>複製</summary>
	public StructGInterFace Clone()
	{
		// Returns a newly constructed instance with every byte zero, boxed as StructGInterFace, so
		// no field of this record carries over. Calls made through the returned interface
		// reference change that boxed copy, not this struct.
		return (StructGInterFace)new FBFriendDtListBytes();
	}
	
	/// <summary>
	/// Gathers the 100 name bytes at offsets 0 to 99 into a new array, in order. It reads the same
	/// storage as Byte0 to Byte99, so it reflects the latest SetByte as well as the latest SetName.
	/// </summary>
	private byte[] GetName()
	{
		byte[] bDt = { this.acMasterName_0,this.acMasterName_1,this.acMasterName_2,this.acMasterName_3,this.acMasterName_4,this.acMasterName_5,this.acMasterName_6,this.acMasterName_7,this.acMasterName_8,this.acMasterName_9,this.acMasterName_10,this.acMasterName_11,this.acMasterName_12,this.acMasterName_13,this.acMasterName_14,this.acMasterName_15,this.acMasterName_16,this.acMasterName_17,this.acMasterName_18,this.acMasterName_19,this.acMasterName_20,this.acMasterName_21,this.acMasterName_22,this.acMasterName_23,this.acMasterName_24,this.acMasterName_25,this.acMasterName_26,this.acMasterName_27,this.acMasterName_28,this.acMasterName_29,this.acMasterName_30,this.acMasterName_31,this.acMasterName_32,this.acMasterName_33,this.acMasterName_34,this.acMasterName_35,this.acMasterName_36,this.acMasterName_37,this.acMasterName_38,this.acMasterName_39,this.acMasterName_40,this.acMasterName_41,this.acMasterName_42,this.acMasterName_43,this.acMasterName_44,this.acMasterName_45,this.acMasterName_46,this.acMasterName_47,this.acMasterName_48,this.acMasterName_49,this.acMasterName_50,this.acMasterName_51,this.acMasterName_52,this.acMasterName_53,this.acMasterName_54,this.acMasterName_55,this.acMasterName_56,this.acMasterName_57,this.acMasterName_58,this.acMasterName_59,this.acMasterName_60,this.acMasterName_61,this.acMasterName_62,this.acMasterName_63,this.acMasterName_64,this.acMasterName_65,this.acMasterName_66,this.acMasterName_67,this.acMasterName_68,this.acMasterName_69,this.acMasterName_70,this.acMasterName_71,this.acMasterName_72,this.acMasterName_73,this.acMasterName_74,this.acMasterName_75,this.acMasterName_76,this.acMasterName_77,this.acMasterName_78,this.acMasterName_79,this.acMasterName_80,this.acMasterName_81,this.acMasterName_82,this.acMasterName_83,this.acMasterName_84,this.acMasterName_85,this.acMasterName_86,this.acMasterName_87,this.acMasterName_88,this.acMasterName_89,this.acMasterName_90,this.acMasterName_91,this.acMasterName_92,this.acMasterName_93,this.acMasterName_94,this.acMasterName_95,this.acMasterName_96,this.acMasterName_97,this.acMasterName_98,this.acMasterName_99,};
		return bDt;
	}
	/// <summary>
	/// Writes bDt[0] through bDt[99] into the name bytes one at a time, which also changes Byte0 to
	/// Byte99. Elements after index 99 are ignored. A shorter or null array throws at the first
	/// missing index, and the bytes before that point are already written.
	/// </summary>
	private void SetName(byte[] bDt)
	{
        this.acMasterName_0 = bDt[0];
        this.acMasterName_1 = bDt[1];
        this.acMasterName_2 = bDt[2];
        this.acMasterName_3 = bDt[3];
        this.acMasterName_4 = bDt[4];
        this.acMasterName_5 = bDt[5];
        this.acMasterName_6 = bDt[6];
        this.acMasterName_7 = bDt[7];
        this.acMasterName_8 = bDt[8];
        this.acMasterName_9 = bDt[9];
        this.acMasterName_10 = bDt[10];
        this.acMasterName_11 = bDt[11];
        this.acMasterName_12 = bDt[12];
        this.acMasterName_13 = bDt[13];
        this.acMasterName_14 = bDt[14];
        this.acMasterName_15 = bDt[15];
        this.acMasterName_16 = bDt[16];
        this.acMasterName_17 = bDt[17];
        this.acMasterName_18 = bDt[18];
        this.acMasterName_19 = bDt[19];
        this.acMasterName_20 = bDt[20];
        this.acMasterName_21 = bDt[21];
        this.acMasterName_22 = bDt[22];
        this.acMasterName_23 = bDt[23];
        this.acMasterName_24 = bDt[24];
        this.acMasterName_25 = bDt[25];
        this.acMasterName_26 = bDt[26];
        this.acMasterName_27 = bDt[27];
        this.acMasterName_28 = bDt[28];
        this.acMasterName_29 = bDt[29];
        this.acMasterName_30 = bDt[30];
        this.acMasterName_31 = bDt[31];
        this.acMasterName_32 = bDt[32];
        this.acMasterName_33 = bDt[33];
        this.acMasterName_34 = bDt[34];
        this.acMasterName_35 = bDt[35];
        this.acMasterName_36 = bDt[36];
        this.acMasterName_37 = bDt[37];
        this.acMasterName_38 = bDt[38];
        this.acMasterName_39 = bDt[39];
        this.acMasterName_40 = bDt[40];
        this.acMasterName_41 = bDt[41];
        this.acMasterName_42 = bDt[42];
        this.acMasterName_43 = bDt[43];
        this.acMasterName_44 = bDt[44];
        this.acMasterName_45 = bDt[45];
        this.acMasterName_46 = bDt[46];
        this.acMasterName_47 = bDt[47];
        this.acMasterName_48 = bDt[48];
        this.acMasterName_49 = bDt[49];
        this.acMasterName_50 = bDt[50];
        this.acMasterName_51 = bDt[51];
        this.acMasterName_52 = bDt[52];
        this.acMasterName_53 = bDt[53];
        this.acMasterName_54 = bDt[54];
        this.acMasterName_55 = bDt[55];
        this.acMasterName_56 = bDt[56];
        this.acMasterName_57 = bDt[57];
        this.acMasterName_58 = bDt[58];
        this.acMasterName_59 = bDt[59];
        this.acMasterName_60 = bDt[60];
        this.acMasterName_61 = bDt[61];
        this.acMasterName_62 = bDt[62];
        this.acMasterName_63 = bDt[63];
        this.acMasterName_64 = bDt[64];
        this.acMasterName_65 = bDt[65];
        this.acMasterName_66 = bDt[66];
        this.acMasterName_67 = bDt[67];
        this.acMasterName_68 = bDt[68];
        this.acMasterName_69 = bDt[69];
        this.acMasterName_70 = bDt[70];
        this.acMasterName_71 = bDt[71];
        this.acMasterName_72 = bDt[72];
        this.acMasterName_73 = bDt[73];
        this.acMasterName_74 = bDt[74];
        this.acMasterName_75 = bDt[75];
        this.acMasterName_76 = bDt[76];
        this.acMasterName_77 = bDt[77];
        this.acMasterName_78 = bDt[78];
        this.acMasterName_79 = bDt[79];
        this.acMasterName_80 = bDt[80];
        this.acMasterName_81 = bDt[81];
        this.acMasterName_82 = bDt[82];
        this.acMasterName_83 = bDt[83];
        this.acMasterName_84 = bDt[84];
        this.acMasterName_85 = bDt[85];
        this.acMasterName_86 = bDt[86];
        this.acMasterName_87 = bDt[87];
        this.acMasterName_88 = bDt[88];
        this.acMasterName_89 = bDt[89];
        this.acMasterName_90 = bDt[90];
        this.acMasterName_91 = bDt[91];
        this.acMasterName_92 = bDt[92];
        this.acMasterName_93 = bDt[93];
        this.acMasterName_94 = bDt[94];
        this.acMasterName_95 = bDt[95];
        this.acMasterName_96 = bDt[96];
        this.acMasterName_97 = bDt[97];
        this.acMasterName_98 = bDt[98];
        this.acMasterName_99 = bDt[99];
	}
}
