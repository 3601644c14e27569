/*
 * Holds one desk-list record as a 177-byte block in which typed fields and one-byte fields share
 * the same memory through explicit offsets, so the storage can be read either as values or as raw
 * bytes. Raw bytes come in through SetByte and go out through GetBytes. Typed data moves to and
 * from tagAvaDeskListData through GetValue and SetValue, which use GetName and SetName for the
 * 100-byte name block. Because the two views overlap, writing a Byte field changes the typed field
 * at that offset, and the reverse is also true; multi-byte values follow the host's byte order.
 * Byte 176 has no typed field, and only SetByte writes it.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Explicit layout lets the typed fields and the Byte0..Byte176 fields sit on the same offsets. The
/// offsets are the record format itself, so moving any of them changes which bytes each typed value
/// is read from.
/// </summary>
[StructLayout(LayoutKind.Explicit)] 
internal struct tagDESK_LIST_DATA_BYTE : StructGInterFace
{
    /// <summary>
    /// Byte count of the record. It matches the highest Byte field (offset 176) plus one, the
    /// length of the array GetBytes builds, and the number of input bytes SetByte reads; all four
    /// must change together.
    /// </summary>
    private const int BYTESIZE = 177;

    /// <summary>
    /// Offsets 0 to 63 hold eight consecutive 8-byte integers with no gaps. Each one spans eight of
    /// the Byte fields below; i64RoomID, for example, spans Byte0 to Byte7.
    /// </summary>
    [FieldOffset(0)]
    public long i64RoomID;				//房间ID
    [FieldOffset(8)]		
    public long i64MasterDBIdx;			//桌主DBID
    [FieldOffset(16)]
    public long i64MasterFbIdx;			//桌主Fbidx
    /// <summary>
    /// The five slots at offsets 24, 32, 40, 48 and 56 map to positions 0 to 4 of i64MemberFBIdx in
    /// GetValue and SetValue, so a sixth slot would need a new offset and changes in both methods.
    /// </summary>
    [FieldOffset(24)]		
    public long i64FbIdx0;				//0
    [FieldOffset(32)]
    public long i64FbIdx1;				//1
    [FieldOffset(40)]
    public long i64FbIdx2;				//2
    [FieldOffset(48)]
    public long i64FbIdx3;				//3
    [FieldOffset(56)]
    public long i64FbIdx4;				//4
	
    /// <summary>
    /// The name occupies 100 single-byte fields at offsets 64 to 163, one field per byte. GetName
    /// gathers them in index order and SetName spreads them back. No text encoding or terminator is
    /// applied here; the bytes pass through unchanged.
    /// </summary>
    [FieldOffset(64)]
    public byte acMasterName_0;			//桌主名称
    [FieldOffset(65)]
    public byte acMasterName_1;
    [FieldOffset(66)]
    public byte acMasterName_2;
    [FieldOffset(67)]
    public byte acMasterName_3;
    [FieldOffset(68)]
    public byte acMasterName_4;
    [FieldOffset(69)]
    public byte acMasterName_5;
    [FieldOffset(70)]
    public byte acMasterName_6;
    [FieldOffset(71)]
    public byte acMasterName_7;
    [FieldOffset(72)]
    public byte acMasterName_8;
    [FieldOffset(73)]
    public byte acMasterName_9;
    [FieldOffset(74)]
    public byte acMasterName_10;
    [FieldOffset(75)]
    public byte acMasterName_11;
    [FieldOffset(76)]
    public byte acMasterName_12;
    [FieldOffset(77)]
    public byte acMasterName_13;
    [FieldOffset(78)]
    public byte acMasterName_14;
    [FieldOffset(79)]
    public byte acMasterName_15;
    [FieldOffset(80)]
    public byte acMasterName_16;
    [FieldOffset(81)]
    public byte acMasterName_17;
    [FieldOffset(82)]
    public byte acMasterName_18;
    [FieldOffset(83)]
    public byte acMasterName_19;
    [FieldOffset(84)]
    public byte acMasterName_20;
    [FieldOffset(85)]
    public byte acMasterName_21;
    [FieldOffset(86)]
    public byte acMasterName_22;
    [FieldOffset(87)]
    public byte acMasterName_23;
    [FieldOffset(88)]
    public byte acMasterName_24;
    [FieldOffset(89)]
    public byte acMasterName_25;
    [FieldOffset(90)]
    public byte acMasterName_26;
    [FieldOffset(91)]
    public byte acMasterName_27;
    [FieldOffset(92)]
    public byte acMasterName_28;
    [FieldOffset(93)]
    public byte acMasterName_29;
    [FieldOffset(94)]
    public byte acMasterName_30;
    [FieldOffset(95)]
    public byte acMasterName_31;
    [FieldOffset(96)]
    public byte acMasterName_32;
    [FieldOffset(97)]
    public byte acMasterName_33;
    [FieldOffset(98)]
    public byte acMasterName_34;
    [FieldOffset(99)]
    public byte acMasterName_35;
    [FieldOffset(100)]
    public byte acMasterName_36;
    [FieldOffset(101)]
    public byte acMasterName_37;
    [FieldOffset(102)]
    public byte acMasterName_38;
    [FieldOffset(103)]
    public byte acMasterName_39;
    [FieldOffset(104)]
    public byte acMasterName_40;
    [FieldOffset(105)]
    public byte acMasterName_41;
    [FieldOffset(106)]
    public byte acMasterName_42;
    [FieldOffset(107)]
    public byte acMasterName_43;
    [FieldOffset(108)]
    public byte acMasterName_44;
    [FieldOffset(109)]
    public byte acMasterName_45;
    [FieldOffset(110)]
    public byte acMasterName_46;
    [FieldOffset(111)]
    public byte acMasterName_47;
    [FieldOffset(112)]
    public byte acMasterName_48;
    [FieldOffset(113)]
    public byte acMasterName_49;
    [FieldOffset(114)]
    public byte acMasterName_50;
    [FieldOffset(115)]
    public byte acMasterName_51;
    [FieldOffset(116)]
    public byte acMasterName_52;
    [FieldOffset(117)]
    public byte acMasterName_53;
    [FieldOffset(118)]
    public byte acMasterName_54;
    [FieldOffset(119)]
    public byte acMasterName_55;
    [FieldOffset(120)]
    public byte acMasterName_56;
    [FieldOffset(121)]
    public byte acMasterName_57;
    [FieldOffset(122)]
    public byte acMasterName_58;
    [FieldOffset(123)]
    public byte acMasterName_59;
    [FieldOffset(124)]
    public byte acMasterName_60;
    [FieldOffset(125)]
    public byte acMasterName_61;
    [FieldOffset(126)]
    public byte acMasterName_62;
    [FieldOffset(127)]
    public byte acMasterName_63;
    [FieldOffset(128)]
    public byte acMasterName_64;
    [FieldOffset(129)]
    public byte acMasterName_65;
    [FieldOffset(130)]
    public byte acMasterName_66;
    [FieldOffset(131)]
    public byte acMasterName_67;
    [FieldOffset(132)]
    public byte acMasterName_68;
    [FieldOffset(133)]
    public byte acMasterName_69;
    [FieldOffset(134)]
    public byte acMasterName_70;
    [FieldOffset(135)]
    public byte acMasterName_71;
    [FieldOffset(136)]
    public byte acMasterName_72;
    [FieldOffset(137)]
    public byte acMasterName_73;
    [FieldOffset(138)]
    public byte acMasterName_74;
    [FieldOffset(139)]
    public byte acMasterName_75;
    [FieldOffset(140)]
    public byte acMasterName_76;
    [FieldOffset(141)]
    public byte acMasterName_77;
    [FieldOffset(142)]
    public byte acMasterName_78;
    [FieldOffset(143)]
    public byte acMasterName_79;        
    [FieldOffset(144)]
    public byte acMasterName_80;	
    [FieldOffset(145)]
    public byte acMasterName_81;             
    [FieldOffset(146)]
    public byte acMasterName_82;  
    [FieldOffset(147)]
    public byte acMasterName_83;        
    [FieldOffset(148)]
    public byte acMasterName_84;	
    [FieldOffset(149)]
    public byte acMasterName_85;             
    [FieldOffset(150)]
    public byte acMasterName_86;
    [FieldOffset(151)]
    public byte acMasterName_87;             
    [FieldOffset(152)]
    public byte acMasterName_88;  
    [FieldOffset(153)]
    public byte acMasterName_89;        
    [FieldOffset(154)]
    public byte acMasterName_90;	
    [FieldOffset(155)]
    public byte acMasterName_91;             
    [FieldOffset(156)]
    public byte acMasterName_92;  
    [FieldOffset(157)]
    public byte acMasterName_93;        
    [FieldOffset(158)]
    public byte acMasterName_94;	
    [FieldOffset(159)]
    public byte acMasterName_95;             
    [FieldOffset(160)]
    public byte acMasterName_96;
    [FieldOffset(161)]
    public byte acMasterName_97;             
    [FieldOffset(162)]
    public byte acMasterName_98;   
    /// <summary>
    /// The name block ends at offset 163, directly before the member sex bytes, so a longer name
    /// would overlap ucMemberSex0 unless every later offset moved as well.
    /// </summary>
    [FieldOffset(163)]
    public byte acMasterName_99;       
	
	
	
    /// <summary>
    /// Five one-byte member values at offsets 164 to 168, matched by position to ucMemberSex[0..4]
    /// in GetValue and SetValue.
    /// </summary>
    [FieldOffset(164)]
    public byte ucMemberSex0;			//客户性别
    [FieldOffset(165)]
    public byte ucMemberSex1;			//客户性别	
    [FieldOffset(166)]
    public byte ucMemberSex2;			//客户性别
    [FieldOffset(167)]
    public byte ucMemberSex3;			//客户性别
    [FieldOffset(168)]
    public byte ucMemberSex4;			//客户性别
    /// <summary>
    /// The master's value sits at 169, directly after the five member bytes, which keeps
    /// sMasterArea at the even offset 170.
    /// </summary>
    [FieldOffset(169)]
    public byte ucMasterSex;			//桌主性别
    /// <summary>
    /// This 2-byte value spans offsets 170 and 171, so it reads Byte170 and Byte171 together. On a
    /// little-endian host, bytes 0x01 at 170 and 0x02 at 171 give 0x0201, which is 513.
    /// </summary>
    [FieldOffset(170)]
    public short sMasterArea;			//桌主地区
    /// <summary>
    /// Copied as a plain byte in both directions. Nothing here checks it against the five member
    /// slots.
    /// </summary>
    [FieldOffset(172)]
    public byte ucMemberNum;			//客户数量
    [FieldOffset(173)]
    public byte ucServerNO;				//服务器ID
    [FieldOffset(174)]
    public byte ucGameType;       //房间类型
    /// <summary>
    /// A bool at offset 175 takes a single byte, and writing true stores 1 there. It is the last
    /// typed field, so Byte176 after it belongs to no typed value.
    /// </summary>
    [FieldOffset(175)]
    public bool bFriendDesk;           //是否是好友桌

    /// <summary>
    /// The byte view starts here at offset 0, on top of the first byte of i64RoomID. From here on
    /// each Byte field aliases whichever typed field covers the same offset, and together they
    /// cover the full 177 bytes.
    /// </summary>
    [FieldOffset(0)]
    public byte Byte0;
    [FieldOffset(1)]
    public byte Byte1;
    [FieldOffset(2)]
    public byte Byte2;
    [FieldOffset(3)]
    public byte Byte3;
    [FieldOffset(4)]
    public byte Byte4;
    [FieldOffset(5)]
    public byte Byte5;
    [FieldOffset(6)]
    public byte Byte6;
    [FieldOffset(7)]
    public byte Byte7;
    [FieldOffset(8)]
    public byte Byte8;
    [FieldOffset(9)]
    public byte Byte9;
    [FieldOffset(10)]
    public byte Byte10;
    [FieldOffset(11)]
    public byte Byte11;
    [FieldOffset(12)]
    public byte Byte12;
    [FieldOffset(13)]
    public byte Byte13;
    [FieldOffset(14)]
    public byte Byte14;
    [FieldOffset(15)]
    public byte Byte15;
    [FieldOffset(16)]
    public byte Byte16;
    [FieldOffset(17)]
    public byte Byte17;
    [FieldOffset(18)]
    public byte Byte18;
    [FieldOffset(19)]
    public byte Byte19;
    [FieldOffset(20)]
    public byte Byte20;
    [FieldOffset(21)]
    public byte Byte21;
    [FieldOffset(22)]
    public byte Byte22;
    [FieldOffset(23)]
    public byte Byte23;
    [FieldOffset(24)]
    public byte Byte24;
    [FieldOffset(25)]
    public byte Byte25;
    [FieldOffset(26)]
    public byte Byte26;
    [FieldOffset(27)]
    public byte Byte27;
    [FieldOffset(28)]
    public byte Byte28;
    [FieldOffset(29)]
    public byte Byte29;
    [FieldOffset(30)]
    public byte Byte30;
    [FieldOffset(31)]
    public byte Byte31;
    [FieldOffset(32)]
    public byte Byte32;
    [FieldOffset(33)]
    public byte Byte33;
    [FieldOffset(34)]
    public byte Byte34;
    [FieldOffset(35)]
    public byte Byte35;
    [FieldOffset(36)]
    public byte Byte36;
    [FieldOffset(37)]
    public byte Byte37;
    [FieldOffset(38)]
    public byte Byte38;
    [FieldOffset(39)]
    public byte Byte39;
    [FieldOffset(40)]
    public byte Byte40;
    [FieldOffset(41)]
    public byte Byte41;
    [FieldOffset(42)]
    public byte Byte42;
    [FieldOffset(43)]
    public byte Byte43;
    [FieldOffset(44)]
    public byte Byte44;
    [FieldOffset(45)]
    public byte Byte45;
    [FieldOffset(46)]
    public byte Byte46;
    [FieldOffset(47)]
    public byte Byte47;
    [FieldOffset(48)]
    public byte Byte48;
    [FieldOffset(49)]
    public byte Byte49;
    [FieldOffset(50)]
    public byte Byte50;
    [FieldOffset(51)]
    public byte Byte51;
    [FieldOffset(52)]
    public byte Byte52;
    [FieldOffset(53)]
    public byte Byte53;
    [FieldOffset(54)]
    public byte Byte54;
    [FieldOffset(55)]
    public byte Byte55;
    [FieldOffset(56)]
    public byte Byte56;
    [FieldOffset(57)]
    public byte Byte57;
    [FieldOffset(58)]
    public byte Byte58;
    [FieldOffset(59)]
    public byte Byte59;
    [FieldOffset(60)]
    public byte Byte60;
    [FieldOffset(61)]
    public byte Byte61;
    [FieldOffset(62)]
    public byte Byte62;
    [FieldOffset(63)]
    public byte Byte63;
    [FieldOffset(64)]
    public byte Byte64;
    [FieldOffset(65)]
    public byte Byte65;
    [FieldOffset(66)]
    public byte Byte66;
    [FieldOffset(67)]
    public byte Byte67;
    [FieldOffset(68)]
    public byte Byte68;
    [FieldOffset(69)]
    public byte Byte69;
    [FieldOffset(70)]
    public byte Byte70;
    [FieldOffset(71)]
    public byte Byte71;
    [FieldOffset(72)]
    public byte Byte72;
    [FieldOffset(73)]
    public byte Byte73;
    [FieldOffset(74)]
    public byte Byte74;
    [FieldOffset(75)]
    public byte Byte75;
    [FieldOffset(76)]
    public byte Byte76;
    [FieldOffset(77)]
    public byte Byte77;
    [FieldOffset(78)]
    public byte Byte78;
    [FieldOffset(79)]
    public byte Byte79;
    [FieldOffset(80)]
    public byte Byte80;
    [FieldOffset(81)]
    public byte Byte81;
    [FieldOffset(82)]
    public byte Byte82;
    [FieldOffset(83)]
    public byte Byte83;
    [FieldOffset(84)]
    public byte Byte84;
    [FieldOffset(85)]
    public byte Byte85;
    [FieldOffset(86)]
    public byte Byte86;
    [FieldOffset(87)]
    public byte Byte87;
    [FieldOffset(88)]
    public byte Byte88;
    [FieldOffset(89)]
    public byte Byte89;
    [FieldOffset(90)]
    public byte Byte90;
    [FieldOffset(91)]
    public byte Byte91;
    [FieldOffset(92)]
    public byte Byte92;
    [FieldOffset(93)]
    public byte Byte93;
    [FieldOffset(94)]
    public byte Byte94;
    [FieldOffset(95)]
    public byte Byte95;
    [FieldOffset(96)]
    public byte Byte96;
    [FieldOffset(97)]
    public byte Byte97;
    [FieldOffset(98)]
    public byte Byte98;
    [FieldOffset(99)]
    public byte Byte99;
    [FieldOffset(100)]
    public byte Byte100;
    [FieldOffset(101)]
    public byte Byte101;
    [FieldOffset(102)]
    public byte Byte102;
    [FieldOffset(103)]
    public byte Byte103;
    [FieldOffset(104)]
    public byte Byte104;
    [FieldOffset(105)]
    public byte Byte105;
    [FieldOffset(106)]
    public byte Byte106;
    [FieldOffset(107)]
    public byte Byte107;
    [FieldOffset(108)]
    public byte Byte108;
    [FieldOffset(109)]
    public byte Byte109;
    [FieldOffset(110)]
    public byte Byte110;
    [FieldOffset(111)]
    public byte Byte111;
    [FieldOffset(112)]
    public byte Byte112;
    [FieldOffset(113)]
    public byte Byte113;
    [FieldOffset(114)]
    public byte Byte114;
    [FieldOffset(115)]
    public byte Byte115;
    [FieldOffset(116)]
    public byte Byte116;
    [FieldOffset(117)]
    public byte Byte117;
    [FieldOffset(118)]
    public byte Byte118;
    [FieldOffset(119)]
    public byte Byte119;
    [FieldOffset(120)]
    public byte Byte120;
    [FieldOffset(121)]
    public byte Byte121;
    [FieldOffset(122)]
    public byte Byte122;
    [FieldOffset(123)]
    public byte Byte123;
    [FieldOffset(124)]
    public byte Byte124;
    [FieldOffset(125)]
    public byte Byte125;
    [FieldOffset(126)]
    public byte Byte126;
    [FieldOffset(127)]
    public byte Byte127;
    [FieldOffset(128)]
    public byte Byte128;
    [FieldOffset(129)]
    public byte Byte129;
    [FieldOffset(130)]
    public byte Byte130;
    [FieldOffset(131)]
    public byte Byte131;
    [FieldOffset(132)]
    public byte Byte132;
    [FieldOffset(133)]
    public byte Byte133;
    [FieldOffset(134)]
    public byte Byte134;
    [FieldOffset(135)]
    public byte Byte135;
    [FieldOffset(136)]
    public byte Byte136;
    [FieldOffset(137)]
    public byte Byte137;
    [FieldOffset(138)]
    public byte Byte138;
    [FieldOffset(139)]
    public byte Byte139;
    [FieldOffset(140)]
    public byte Byte140;
    [FieldOffset(141)]
    public byte Byte141;
    [FieldOffset(142)]
    public byte Byte142;
    [FieldOffset(143)]
    public byte Byte143;
    [FieldOffset(144)]
    public byte Byte144;
    [FieldOffset(145)]
    public byte Byte145;
    [FieldOffset(146)]
    public byte Byte146;
    [FieldOffset(147)]
    public byte Byte147;
    [FieldOffset(148)]
    public byte Byte148;
    [FieldOffset(149)]
    public byte Byte149;
    [FieldOffset(150)]
    public byte Byte150;
    [FieldOffset(151)]
    public byte Byte151;
    [FieldOffset(152)]
    public byte Byte152;
    [FieldOffset(153)]
    public byte Byte153;
    [FieldOffset(154)]
    public byte Byte154;
    [FieldOffset(155)]
    public byte Byte155;
    [FieldOffset(156)]
    public byte Byte156;
    [FieldOffset(157)]
    public byte Byte157;
    [FieldOffset(158)]
    public byte Byte158;
    [FieldOffset(159)]
    public byte Byte159;
    [FieldOffset(160)]
    public byte Byte160;
    [FieldOffset(161)]
    public byte Byte161;
    [FieldOffset(162)]
    public byte Byte162;
    [FieldOffset(163)]
    public byte Byte163;
    [FieldOffset(164)]
    public byte Byte164;
    [FieldOffset(165)]
    public byte Byte165;
    [FieldOffset(166)]
    public byte Byte166;
    [FieldOffset(167)]
    public byte Byte167;
    [FieldOffset(168)]
    public byte Byte168;
    [FieldOffset(169)]
    public byte Byte169;
    [FieldOffset(170)]
    public byte Byte170;
    [FieldOffset(171)]
    public byte Byte171;
    [FieldOffset(172)]
    public byte Byte172;
    [FieldOffset(173)]
    public byte Byte173;
    [FieldOffset(174)]
    public byte Byte174;
    [FieldOffset(175)]
    public byte Byte175;
    /// <summary>
    /// The only field at offset 176. GetValue and SetValue never touch it, so it carries data only
    /// through SetByte and GetBytes.
    /// </summary>
    [FieldOffset(176)]
    public byte Byte176;

    /// <summary>
    /// Returns the fixed record length rather than measuring anything. Keep it equal to BYTESIZE
    /// and to the length of the GetBytes array.
    /// </summary>
    public int GetSize()
    {
        return BYTESIZE;
    }

    /// <summary>
    /// Copies bDt[0..176] into the byte view, which also changes every typed field through the
    /// overlap. The array needs at least 177 elements: a shorter one throws
    /// IndexOutOfRangeException partway through, leaving the earlier bytes already written, and a
    /// null array throws NullReferenceException. Any bytes after index 176 are ignored.
    /// </summary>
    public void SetByte(byte[] bDt)
    {
        // Index i goes into offset i, so bDt[0..7] become i64RoomID in host byte order. On a
        // little-endian host, 01 00 00 00 00 00 00 00 gives a room ID of 1.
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
        Byte28 = bDt[28];
        Byte29 = bDt[29];
        Byte30 = bDt[30];
        Byte31 = bDt[31];
        Byte32 = bDt[32];
        Byte33 = bDt[33];
        Byte34 = bDt[34];
        Byte35 = bDt[35];
        Byte36 = bDt[36];
        Byte37 = bDt[37];
        Byte38 = bDt[38];
        Byte39 = bDt[39];
        Byte40 = bDt[40];
        Byte41 = bDt[41];
        Byte42 = bDt[42];
        Byte43 = bDt[43];
        Byte44 = bDt[44];
        Byte45 = bDt[45];
        Byte46 = bDt[46];
        Byte47 = bDt[47];
        Byte47 = bDt[47];
        Byte48 = bDt[48];
        Byte49 = bDt[49];
        Byte50 = bDt[50];
        Byte51 = bDt[51];
        Byte52 = bDt[52];
        Byte53 = bDt[53];
        Byte54 = bDt[54];
        Byte55 = bDt[55];
        Byte56 = bDt[56];
        Byte57 = bDt[57];
        Byte58 = bDt[58];
        Byte59 = bDt[59];
        Byte60 = bDt[60];
        Byte61 = bDt[61];
        Byte62 = bDt[62];
        Byte63 = bDt[63];
        Byte64 = bDt[64];
        Byte65 = bDt[65];
        Byte66 = bDt[66];
        Byte67 = bDt[67];
        Byte68 = bDt[68];
        Byte69 = bDt[69];
        Byte70 = bDt[70];
        Byte71 = bDt[71];
        Byte72 = bDt[72];
        Byte73 = bDt[73];
        Byte74 = bDt[74];
        Byte75 = bDt[75];
        Byte76 = bDt[76];
        Byte77 = bDt[77];
        Byte78 = bDt[78];
        Byte79 = bDt[79];
        Byte80 = bDt[80];
        Byte81 = bDt[81];
        Byte82 = bDt[82];
        Byte83 = bDt[83];
        Byte84 = bDt[84];
        Byte85 = bDt[85];
        Byte86 = bDt[86];
        Byte87 = bDt[87];
        Byte88 = bDt[88];
        Byte89 = bDt[89];
        Byte90 = bDt[90];
        Byte91 = bDt[91];
        Byte92 = bDt[92];
        Byte93 = bDt[93];
        Byte94 = bDt[94];
        Byte95 = bDt[95];
        Byte96 = bDt[96];
        Byte97 = bDt[97];
        Byte98 = bDt[98];
        Byte99 = bDt[99];
        Byte100 = bDt[100];
        Byte101 = bDt[101];
        Byte102 = bDt[102];
        Byte103 = bDt[103];
        Byte104 = bDt[104];
        Byte105 = bDt[105];
        Byte106 = bDt[106];
        Byte107 = bDt[107];
        Byte108 = bDt[108];
        Byte109 = bDt[109];
        Byte110 = bDt[110];
        Byte111 = bDt[111];
        Byte112 = bDt[112];
        Byte113 = bDt[113];
        Byte114 = bDt[114];
        Byte115 = bDt[115];
        Byte116 = bDt[116];
        Byte117 = bDt[117];
        Byte118 = bDt[118];
        Byte119 = bDt[119];
        Byte120 = bDt[120];
        Byte121 = bDt[121];
        Byte122 = bDt[122];
        Byte123 = bDt[123];
        Byte124 = bDt[124];
        Byte125 = bDt[125];
        Byte126 = bDt[126];
        Byte127 = bDt[127];
        Byte128 = bDt[128];
        Byte129 = bDt[129];
        Byte130 = bDt[130];
        Byte131 = bDt[131];
        Byte132 = bDt[132];
        Byte133 = bDt[133];
        Byte134 = bDt[134];
        Byte135 = bDt[135];
        Byte136 = bDt[136];
        Byte137 = bDt[137];
        Byte138 = bDt[138];
        Byte139 = bDt[139];
        Byte140 = bDt[140];
        Byte141 = bDt[141];
        Byte142 = bDt[142];
        Byte143 = bDt[143];
        Byte144 = bDt[144];
        Byte145 = bDt[145];
        Byte146 = bDt[146];
        Byte147 = bDt[147];
        Byte148 = bDt[148];
        Byte149 = bDt[149];
        Byte150 = bDt[150];
        Byte151 = bDt[151];
        Byte152 = bDt[152];
        Byte153 = bDt[153];
        Byte154 = bDt[154];
        Byte155 = bDt[155];
        Byte156 = bDt[156];
        Byte157 = bDt[157];
        Byte158 = bDt[158];
        Byte159 = bDt[159];
        Byte160 = bDt[160];
        Byte161 = bDt[161];
        Byte162 = bDt[162];
        Byte163 = bDt[163];
        Byte164 = bDt[164];
        Byte165 = bDt[165];
        Byte166 = bDt[166];
        Byte167 = bDt[167];
        Byte168 = bDt[168];
        Byte169 = bDt[169];
        Byte170 = bDt[170];
        Byte171 = bDt[171];
        Byte172 = bDt[172];
        Byte173 = bDt[173];
        Byte174 = bDt[174];
        Byte175 = bDt[175];
        // The last copy fills Byte176, the one byte that no typed field covers.
        Byte176 = bDt[176];
    }

    /// <summary>
    /// Builds a new 177-byte array from the byte view in offset order, so it reflects every typed
    /// field set before the call. Passing its result to SetByte on another instance reproduces the
    /// same record. Changing the returned array does not affect this struct.
    /// </summary>
    public byte[] GetBytes()
    {
        // The array size and the element list must stay at 177. The explicit length makes the
        // compiler reject an initializer with a different count.
        return new byte[177]{
            Byte0,
            Byte1,
            Byte2,
            Byte3,
            Byte4,
            Byte5,
            Byte6,
            Byte7,
            Byte8,
            Byte9,
            Byte10,
            Byte11,
            Byte12,
            Byte13,
            Byte14,
            Byte15,
            Byte16,
            Byte17,
            Byte18,
            Byte19,
            Byte20,
            Byte21,
            Byte22,
            Byte23,
            Byte24,
            Byte25,
            Byte26,
            Byte27,
            Byte28,
            Byte29,
            Byte30,
            Byte31,
            Byte32,
            Byte33,
            Byte34,
            Byte35,
            Byte36,
            Byte37,
            Byte38,
            Byte39,
            Byte40,
            Byte41,
            Byte42,
            Byte43,
            Byte44,
            Byte45,
            Byte46,
            Byte47,
            Byte48,
            Byte49,
            Byte50,
            Byte51,
            Byte52,
            Byte53,
            Byte54,
            Byte55,
            Byte56,
            Byte57,
            Byte58,
            Byte59,
            Byte60,
            Byte61,
            Byte62,
            Byte63,
            Byte64,
            Byte65,
            Byte66,
            Byte67,
            Byte68,
            Byte69,
            Byte70,
            Byte71,
            Byte72,
            Byte73,
            Byte74,
            Byte75,
            Byte76,
            Byte77,
            Byte78,
            Byte79,
            Byte80,
            Byte81,
            Byte82,
            Byte83,
            Byte84,
            Byte85,
            Byte86,
            Byte87,
            Byte88,
            Byte89,
            Byte90,
            Byte91,
            Byte92,
            Byte93,
            Byte94,
            Byte95,
            Byte96,
            Byte97,
            Byte98,
            Byte99,
            Byte100,
            Byte101,
            Byte102,
            Byte103,
            Byte104,
            Byte105,
            Byte106,
            Byte107,
            Byte108,
            Byte109,
            Byte110,
            Byte111,
            Byte112,
            Byte113,
            Byte114,
            Byte115,
            Byte116,
            Byte117,
            Byte118,
            Byte119,
            Byte120,
            Byte121,
            Byte122,
            Byte123,
            Byte124,
            Byte125,
            Byte126,
            Byte127,
            Byte128,
            Byte129,
            Byte130,
            Byte131,
            Byte132,
            Byte133,
            Byte134,
            Byte135,
            Byte136,
            Byte137,
            Byte138,
            Byte139,
            Byte140,
            Byte141,
            Byte142,
            Byte143,
            Byte144,
            Byte145,
            Byte146,
            Byte147,
            Byte148,
            Byte149,
            Byte150,
            Byte151,
            Byte152,
            Byte153,
            Byte154,
            Byte155,
            Byte156,
            Byte157,
            Byte158,
            Byte159,
            Byte160,
            Byte161,
            Byte162,
            Byte163,
            Byte164,
            Byte165,
            Byte166,
            Byte167,
            Byte168,
            Byte169,
            Byte170,
            Byte171,
            Byte172,
            Byte173,
            Byte174,
            Byte175,
            Byte176
        };
    }

    //返回tgADESK_LIST_DATA结构
    public object GetValue()
    {
        // Builds a tagAvaDeskListData from the typed view only. Byte176 is not carried over. The
        // member values are spread from numbered fields into array positions 0 to 4.
        tagAvaDeskListData value = new tagAvaDeskListData();
        value.i64RoomID = i64RoomID;
        value.i64MasterDBIdx = i64MasterDBIdx;
        value.i64MasterFbIdx = i64MasterFbIdx;
        value.ucMasterSex = ucMasterSex;
        // These five writes go straight into the i64MemberFBIdx array held by the newly created
        // object, so that array must already exist with at least five slots when construction
        // finishes. Otherwise the call throws here.
        value.i64MemberFBIdx[0] = i64FbIdx0;
        value.i64MemberFBIdx[1] = i64FbIdx1;
        value.i64MemberFBIdx[2] = i64FbIdx2;
        value.i64MemberFBIdx[3] = i64FbIdx3;
        value.i64MemberFBIdx[4] = i64FbIdx4;
        // The same rule applies to ucMemberSex, which also needs at least five slots after
        // construction.
        value.ucMemberSex[0] = ucMemberSex0;
        value.ucMemberSex[1] = ucMemberSex1;
        value.ucMemberSex[2] = ucMemberSex2;
        value.ucMemberSex[3] = ucMemberSex3;
        value.ucMemberSex[4] = ucMemberSex4;
        // GetName returns a new 100-byte array on each call, so the returned object does not share
        // a buffer with this struct.
        value.acMasterName = GetName();
        value.ucMemberNum = ucMemberNum;
        value.sMasterArea = sMasterArea;
        value.ucServerNO = ucServerNO;
        value.ucGameType = ucGameType;  
        value.bFriendDesk = bFriendDesk;  
        return value;
    }

    //设置值
    public void SetValue(object value)
    {
        // A value of any other type makes this cast throw InvalidCastException. A null value ends
        // in NullReferenceException, either at the cast or at the first field read below.
        tagAvaDeskListData dt = (tagAvaDeskListData)value;
        // Each assignment writes through to the overlapping Byte fields, so GetBytes called
        // afterwards returns the serialized form of dt. Byte176 keeps its previous value.
        i64RoomID = dt.i64RoomID;
        i64MasterDBIdx = dt.i64MasterDBIdx;
        i64MasterFbIdx = dt.i64MasterFbIdx;
        ucMasterSex = dt.ucMasterSex;
        // Only positions 0 to 4 of dt.i64MemberFBIdx are read, so later elements are dropped. An
        // array with fewer than five elements throws after the fields above have already been
        // written.
        i64FbIdx0 = dt.i64MemberFBIdx[0];
        i64FbIdx1 = dt.i64MemberFBIdx[1];
        i64FbIdx2 = dt.i64MemberFBIdx[2];
        i64FbIdx3 = dt.i64MemberFBIdx[3];
        i64FbIdx4 = dt.i64MemberFBIdx[4];
        // The same five-position rule holds for dt.ucMemberSex: extra elements are ignored and a
        // shorter array throws midway.
        ucMemberSex0 = dt.ucMemberSex[0];
        ucMemberSex1 = dt.ucMemberSex[1];
        ucMemberSex2 = dt.ucMemberSex[2];
        ucMemberSex3 = dt.ucMemberSex[3];
        ucMemberSex4 = dt.ucMemberSex[4];
        ucMemberNum = dt.ucMemberNum;
        sMasterArea = dt.sMasterArea;
        ucServerNO = dt.ucServerNO;
        ucGameType = dt.ucGameType;
        bFriendDesk = dt.bFriendDesk;
        // The name is copied last. If dt.acMasterName is null or holds fewer than 100 bytes, the
        // call throws only after every other field has been overwritten, which leaves a mix of new
        // values and the old name. Bytes after index 99 are ignored.
        SetName(dt.acMasterName);
    }

    /// <summary>
    /// Collects the 100 name bytes from offsets 64 to 163 into a new array in index order, giving
    /// GetValue a standalone copy. The result is always 100 bytes long, including any trailing
    /// bytes after the meaningful text.
    /// </summary>
    private byte[] GetName()
    {
        byte[] bByte = { acMasterName_0, acMasterName_1, acMasterName_2, acMasterName_3, acMasterName_4, acMasterName_5, acMasterName_6, acMasterName_7, acMasterName_8, acMasterName_9, 
                            acMasterName_10, acMasterName_11, acMasterName_12, acMasterName_13, acMasterName_14, acMasterName_15, acMasterName_16, acMasterName_17, acMasterName_18, acMasterName_19,
                             acMasterName_20, acMasterName_21, acMasterName_22, acMasterName_23, acMasterName_24, acMasterName_25, acMasterName_26, acMasterName_27, acMasterName_28, acMasterName_29,
                             acMasterName_30, acMasterName_31, acMasterName_32, acMasterName_33, acMasterName_34, acMasterName_35, acMasterName_36, acMasterName_37, acMasterName_38, acMasterName_39, 
                             acMasterName_40, acMasterName_41, acMasterName_42, acMasterName_43, acMasterName_44, acMasterName_45, acMasterName_46, acMasterName_47, acMasterName_48, acMasterName_49,
                             acMasterName_50, acMasterName_51, acMasterName_52, acMasterName_53, acMasterName_54, acMasterName_55, acMasterName_56, acMasterName_57, acMasterName_58, acMasterName_59,
                             acMasterName_60, acMasterName_61, acMasterName_62, acMasterName_63, acMasterName_64, acMasterName_65, acMasterName_66, acMasterName_67, acMasterName_68, acMasterName_69,
                             acMasterName_70, acMasterName_71, acMasterName_72, acMasterName_73, acMasterName_74, acMasterName_75, acMasterName_76, acMasterName_77, acMasterName_78, acMasterName_79, 
							 acMasterName_80, acMasterName_81, acMasterName_82, acMasterName_83, acMasterName_84, acMasterName_85, acMasterName_86, acMasterName_87, acMasterName_88, acMasterName_89,
							 acMasterName_90, acMasterName_91, acMasterName_92, acMasterName_93, acMasterName_94, acMasterName_95, acMasterName_96, acMasterName_97, acMasterName_98, acMasterName_99
			                };
        return bByte;
    }

    /// <summary>
    /// Writes bDt[0..99] into offsets 64 to 163 and overlaps nothing outside the name block. Index
    /// i lands at offset 64 + i; for example, bDt[0] goes to offset 64, which is also Byte64. The
    /// array needs at least 100 elements, or the copy stops with IndexOutOfRangeException partway
    /// through.
    /// </summary>
    private void SetName(byte[] bDt)
    {
        acMasterName_0 = bDt[0];
        acMasterName_1 = bDt[1];
        acMasterName_2 = bDt[2];
        acMasterName_3 = bDt[3];
        acMasterName_4 = bDt[4];
        acMasterName_5 = bDt[5];
        acMasterName_6 = bDt[6];
        acMasterName_7 = bDt[7];
        acMasterName_8 = bDt[8];
        acMasterName_9 = bDt[9];
        acMasterName_10 = bDt[10];
        acMasterName_11 = bDt[11];
        acMasterName_12 = bDt[12];
        acMasterName_13 = bDt[13];
        acMasterName_14 = bDt[14];
        acMasterName_15 = bDt[15];
        acMasterName_16 = bDt[16];
        acMasterName_17 = bDt[17];
        acMasterName_18 = bDt[18];
        acMasterName_19 = bDt[19];
        acMasterName_20 = bDt[20];
        acMasterName_21 = bDt[21];
        acMasterName_22 = bDt[22];
        acMasterName_23 = bDt[23];
        acMasterName_24 = bDt[24];
        acMasterName_25 = bDt[25];
        acMasterName_26 = bDt[26];
        acMasterName_27 = bDt[27];
        acMasterName_28 = bDt[28];
        acMasterName_29 = bDt[29];
        acMasterName_30 = bDt[30];
        acMasterName_31 = bDt[31];
        acMasterName_32 = bDt[32];
        acMasterName_33 = bDt[33];
        acMasterName_34 = bDt[34];
        acMasterName_35 = bDt[35];
        acMasterName_36 = bDt[36];
        acMasterName_37 = bDt[37];
        acMasterName_38 = bDt[38];
        acMasterName_39 = bDt[39];
        acMasterName_40 = bDt[40];
        acMasterName_41 = bDt[41];
        acMasterName_42 = bDt[42];
        acMasterName_43 = bDt[43];
        acMasterName_44 = bDt[44];
        acMasterName_45 = bDt[45];
        acMasterName_46 = bDt[46];
        acMasterName_47 = bDt[47];
        acMasterName_48 = bDt[48];
        acMasterName_49 = bDt[49];
        acMasterName_50 = bDt[50];
        acMasterName_51 = bDt[51];
        acMasterName_52 = bDt[52];
        acMasterName_53 = bDt[53];
        acMasterName_54 = bDt[54];
        acMasterName_55 = bDt[55];
        acMasterName_56 = bDt[56];
        acMasterName_57 = bDt[57];
        acMasterName_58 = bDt[58];
        acMasterName_59 = bDt[59];
        acMasterName_60 = bDt[60];
        acMasterName_61 = bDt[61];
        acMasterName_62 = bDt[62];
        acMasterName_63 = bDt[63];
        acMasterName_64 = bDt[64];
        acMasterName_65 = bDt[65];
        acMasterName_66 = bDt[66];
        acMasterName_67 = bDt[67];
        acMasterName_68 = bDt[68];
        acMasterName_69 = bDt[69];
        acMasterName_70 = bDt[70];
        acMasterName_71 = bDt[71];
        acMasterName_72 = bDt[72];
        acMasterName_73 = bDt[73];
        acMasterName_74 = bDt[74];
        acMasterName_75 = bDt[75];
        acMasterName_76 = bDt[76];
        acMasterName_77 = bDt[77];
        acMasterName_78 = bDt[78];
        acMasterName_79 = bDt[79];
		acMasterName_80 = bDt[80];	
        acMasterName_81 = bDt[81];     
        acMasterName_82 = bDt[82];
        acMasterName_83 = bDt[83];     
        acMasterName_84 = bDt[84];	
        acMasterName_85 = bDt[85];     
        acMasterName_86 = bDt[86];
        acMasterName_87 = bDt[87];     
        acMasterName_88 = bDt[88];
        acMasterName_89 = bDt[89];     
        acMasterName_90 = bDt[90];	
        acMasterName_91 = bDt[91];     
        acMasterName_92 = bDt[92];
        acMasterName_93 = bDt[93];     
        acMasterName_94 = bDt[94];	
        acMasterName_95 = bDt[95];     
        acMasterName_96 = bDt[96];
        acMasterName_97 = bDt[97];     
        acMasterName_98 = bDt[98];
        acMasterName_99 = bDt[99];    
    }

    //Clone
    public StructGInterFace Clone()
    {
        // Returns a new zero-filled record boxed as the interface, and none of this instance's
        // bytes carry over. To duplicate contents, pass the result of GetBytes to SetByte on the
        // returned instance.
        return (StructGInterFace)new tagDESK_LIST_DATA_BYTE();
    }
}
