/*
 * Maps a fixed 136-byte record onto named fields by overlaying them in one explicitly laid-out
 * struct, so the same memory can be read either as raw bytes or as typed values. SetByte and
 * GetBytes move the whole record in and out as an array through the Byte0–Byte135 aliases.
 * GetValue and SetValue convert between the named fields and a tagINTERACTION_GIFT object. Because
 * the aliases and the named fields occupy the same storage, a write through one view shows at once
 * through the other, with no step to keep them in step. The 100-byte name is copied as a block by
 * GetName and SetName, and GetSize reports the fixed length of 136.
 */
using System;
using System.Runtime.InteropServices; 
using EvleMex;
using UnityEngine;


/// <summary>
/// Explicit layout puts each field at the byte offset given in its FieldOffset attribute, which is
/// what lets the Byte aliases and the typed fields share storage; moving an offset changes both the
/// byte layout and what SetByte and GetBytes expose for that field.
/// </summary>
[StructLayout(LayoutKind.Explicit,Pack=0)]
public struct InteractionGiftBytes: StructGInterFace
{
    /// <summary>
    /// The record length. It equals one past the highest offset used (Byte135 at 135) and the
    /// number of entries SetByte reads and GetBytes returns; changing it alone leaves those methods
    /// still copying 136 bytes.
    /// </summary>
    private const int BYTESIZE = 136;
    /// <summary>
    /// The name occupies offsets 0 to 99 as 100 separate byte fields, read and written only as a
    /// block by GetName and SetName; no text encoding or terminator handling is done anywhere in
    /// this struct.
    /// </summary>
    [FieldOffset(0)]
    public byte acMasterName_0;
	[FieldOffset(1)]
    public byte acMasterName_1;
	[FieldOffset(2)]
    public byte acMasterName_2;
	[FieldOffset(3)]
    public byte acMasterName_3;
	[FieldOffset(4)]
    public byte acMasterName_4;
	[FieldOffset(5)]
    public byte acMasterName_5;
	[FieldOffset(6)]
    public byte acMasterName_6;
	[FieldOffset(7)]
    public byte acMasterName_7;
	[FieldOffset(8)]
    public byte acMasterName_8;
	[FieldOffset(9)]
    public byte acMasterName_9;
	[FieldOffset(10)]
    public byte acMasterName_10;
	[FieldOffset(11)]
    public byte acMasterName_11;
	[FieldOffset(12)]
    public byte acMasterName_12;
	[FieldOffset(13)]
    public byte acMasterName_13;
	[FieldOffset(14)]
    public byte acMasterName_14;
	[FieldOffset(15)]
    public byte acMasterName_15;
	[FieldOffset(16)]
    public byte acMasterName_16;
	[FieldOffset(17)]
    public byte acMasterName_17;
	[FieldOffset(18)]
    public byte acMasterName_18;
	[FieldOffset(19)]
    public byte acMasterName_19;
	[FieldOffset(20)]
    public byte acMasterName_20;
	[FieldOffset(21)]
    public byte acMasterName_21;
	[FieldOffset(22)]
    public byte acMasterName_22;
	[FieldOffset(23)]
    public byte acMasterName_23;
	[FieldOffset(24)]
    public byte acMasterName_24;
	[FieldOffset(25)]
    public byte acMasterName_25;
	[FieldOffset(26)]
    public byte acMasterName_26;
	[FieldOffset(27)]
    public byte acMasterName_27;
	[FieldOffset(28)]
    public byte acMasterName_28;
	[FieldOffset(29)]
    public byte acMasterName_29;
	[FieldOffset(30)]
    public byte acMasterName_30;
	[FieldOffset(31)]
    public byte acMasterName_31;
	[FieldOffset(32)]
    public byte acMasterName_32;
	[FieldOffset(33)]
    public byte acMasterName_33;
	[FieldOffset(34)]
    public byte acMasterName_34;
	[FieldOffset(35)]
    public byte acMasterName_35;
	[FieldOffset(36)]
    public byte acMasterName_36;
	[FieldOffset(37)]
    public byte acMasterName_37;
	[FieldOffset(38)]
    public byte acMasterName_38;
	[FieldOffset(39)]
    public byte acMasterName_39;
	[FieldOffset(40)]
    public byte acMasterName_40;
	[FieldOffset(41)]
    public byte acMasterName_41;
	[FieldOffset(42)]
    public byte acMasterName_42;
	[FieldOffset(43)]
    public byte acMasterName_43;
	[FieldOffset(44)]
    public byte acMasterName_44;
	[FieldOffset(45)]
    public byte acMasterName_45;
	[FieldOffset(46)]
    public byte acMasterName_46;
	[FieldOffset(47)]
    public byte acMasterName_47;
	[FieldOffset(48)]
    public byte acMasterName_48;
	[FieldOffset(49)]
    public byte acMasterName_49;
	[FieldOffset(50)]
    public byte acMasterName_50;
	[FieldOffset(51)]
    public byte acMasterName_51;
	[FieldOffset(52)]
    public byte acMasterName_52;
	[FieldOffset(53)]
    public byte acMasterName_53;
	[FieldOffset(54)]
    public byte acMasterName_54;
	[FieldOffset(55)]
    public byte acMasterName_55;
	[FieldOffset(56)]
    public byte acMasterName_56;
	[FieldOffset(57)]
    public byte acMasterName_57;
	[FieldOffset(58)]
    public byte acMasterName_58;
	[FieldOffset(59)]
    public byte acMasterName_59;
	[FieldOffset(60)]
    public byte acMasterName_60;
	[FieldOffset(61)]
    public byte acMasterName_61;
	[FieldOffset(62)]
    public byte acMasterName_62;
	[FieldOffset(63)]
    public byte acMasterName_63;
	[FieldOffset(64)]
    public byte acMasterName_64;
	[FieldOffset(65)]
    public byte acMasterName_65;
	[FieldOffset(66)]
    public byte acMasterName_66;
	[FieldOffset(67)]
    public byte acMasterName_67;
	[FieldOffset(68)]
    public byte acMasterName_68;
	[FieldOffset(69)]
    public byte acMasterName_69;
	[FieldOffset(70)]
    public byte acMasterName_70;
	[FieldOffset(71)]
    public byte acMasterName_71;
	[FieldOffset(72)]
    public byte acMasterName_72;
	[FieldOffset(73)]
    public byte acMasterName_73;
	[FieldOffset(74)]
    public byte acMasterName_74;
	[FieldOffset(75)]
    public byte acMasterName_75;
	[FieldOffset(76)]
    public byte acMasterName_76;
	[FieldOffset(77)]
    public byte acMasterName_77;
	[FieldOffset(78)]
    public byte acMasterName_78;
	[FieldOffset(79)]
    public byte acMasterName_79;
	[FieldOffset(80)]
    public byte acMasterName_80;
	[FieldOffset(81)]
    public byte acMasterName_81;
	[FieldOffset(82)]
    public byte acMasterName_82;
	[FieldOffset(83)]
    public byte acMasterName_83;
	[FieldOffset(84)]
    public byte acMasterName_84;
	[FieldOffset(85)]
    public byte acMasterName_85;
	[FieldOffset(86)]
    public byte acMasterName_86;
	[FieldOffset(87)]
    public byte acMasterName_87;
	[FieldOffset(88)]
    public byte acMasterName_88;
	[FieldOffset(89)]
    public byte acMasterName_89;
	[FieldOffset(90)]
    public byte acMasterName_90;
	[FieldOffset(91)]
    public byte acMasterName_91;
	[FieldOffset(92)]
    public byte acMasterName_92;
	[FieldOffset(93)]
    public byte acMasterName_93;
	[FieldOffset(94)]
    public byte acMasterName_94;
	[FieldOffset(95)]
    public byte acMasterName_95;
	[FieldOffset(96)]
    public byte acMasterName_96;
	[FieldOffset(97)]
    public byte acMasterName_97;
	[FieldOffset(98)]
    public byte acMasterName_98;
	[FieldOffset(99)]
    public byte acMasterName_99;
	/// <summary>
	/// Starts at 104, so offsets 100 to 103 belong to no named field. They still travel through
	/// SetByte and GetBytes, but GetValue and SetValue never read or change them. The eight bytes
	/// 104–111 are also visible as Byte104–Byte111, in the host's native byte order.
	/// </summary>
	[FieldOffset(104)]
	public long i64PlayerFBIdx;
	/// <summary>
	/// Spans offsets 112 to 119, directly after i64PlayerFBIdx, and is overlaid by Byte112–Byte119.
	/// </summary>
	[FieldOffset(112)]
	public long i64ItemDBIDX;
	/// <summary>
	/// Four bytes at offsets 120–123. Example: on a little-endian host, SetByte with bDt[120..123]
	/// = 0x2C, 0x01, 0x00, 0x00 makes uiItemID read 300 (0x012C).
	/// </summary>
	[FieldOffset(120)]
	public UInt32 uiItemID;
	/// <summary>
	/// A single byte at offset 124; offsets 125 to 127 form an unnamed gap that only the Byte
	/// aliases reach.
	/// </summary>
	[FieldOffset(124)]
	public byte ucGender;
	/// <summary>
	/// Occupies offsets 128–131. The last four bytes, 132–135, have no named field but are counted
	/// in BYTESIZE and copied by SetByte and GetBytes.
	/// </summary>
	[FieldOffset(128)]
	public UInt32 uiIndex;

	/// <summary>
	/// Byte0 to Byte135 alias every offset of the record one by one, overlapping the name and the
	/// typed fields above. SetByte and GetBytes go only through these aliases, so the typed fields
	/// are filled or read purely as a result of sharing memory.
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

    

    /// <summary>
    /// Returns the constant rather than measuring the struct, so it stays correct only as long as
    /// BYTESIZE matches the highest Byte field.
    /// </summary>
    public int GetSize()
    {
        return BYTESIZE;
    }
    /// <summary>
    /// Copies the first 136 entries of bDt into the struct, which through the overlay sets the name
    /// and all typed fields at once. Entries beyond index 135 are ignored. As a struct method it
    /// changes the instance it is called on; when called through a boxed StructGInterFace, it
    /// changes that boxed copy.
    /// </summary>
    public void SetByte(byte[] bDt)
    {
        // Assignments run in index order, so an array shorter than 136 throws
        // IndexOutOfRangeException at the first missing index after every lower byte has already
        // been overwritten. A null array throws NullReferenceException before anything is written.
        Byte0 =  bDt[0];   Byte1 =  bDt[1];   Byte2 =  bDt[2];   Byte3 =  bDt[3];   Byte4 =  bDt[4];   Byte5 =  bDt[5];   Byte6 =  bDt[6];   Byte7 =  bDt[7];   Byte8 =  bDt[8];   Byte9 =  bDt[9];   
        Byte10 = bDt[10];   Byte11 = bDt[11];   Byte12 = bDt[12];   Byte13 = bDt[13];   Byte14 = bDt[14];   Byte15 = bDt[15];   Byte16 = bDt[16];   Byte17 = bDt[17];   Byte18 = bDt[18];   Byte19 = bDt[19];
        Byte20 = bDt[20];   Byte21 = bDt[21];   Byte22 = bDt[22];   Byte23 = bDt[23];   Byte24 = bDt[24];   Byte25 = bDt[25];   Byte26 = bDt[26];   Byte27 = bDt[27];   Byte28 = bDt[28];   Byte29 = bDt[29];
        Byte30 = bDt[30];   Byte31 = bDt[31];   Byte32 = bDt[32];   Byte33 = bDt[33];   Byte34 = bDt[34];   Byte35 = bDt[35];   Byte36 = bDt[36];   Byte37 = bDt[37];   Byte38 = bDt[38];   Byte39 = bDt[39];
        Byte40 = bDt[40];   Byte41 = bDt[41];   Byte42 = bDt[42];   Byte43 = bDt[43];   Byte44 = bDt[44];   Byte45 = bDt[45];   Byte46 = bDt[46];   Byte47 = bDt[47];   Byte47 = bDt[47];   Byte48 = bDt[48];   Byte49 = bDt[49]; 
        Byte50 = bDt[50];   Byte51 = bDt[51];   Byte52 = bDt[52];   Byte53 = bDt[53];   Byte54 = bDt[54];   Byte55 = bDt[55];   Byte56 = bDt[56];   Byte57 = bDt[57];   Byte58 = bDt[58];   Byte59 = bDt[59];
        Byte60 = bDt[60];   Byte61 = bDt[61];   Byte62 = bDt[62];   Byte63 = bDt[63];   Byte64 = bDt[64];   Byte65 = bDt[65];   Byte66 = bDt[66];   Byte67 = bDt[67];   Byte68 = bDt[68];   Byte69 = bDt[69];
        Byte70 = bDt[70];   Byte71 = bDt[71];   Byte72 = bDt[72];   Byte73 = bDt[73];   Byte74 = bDt[74];   Byte75 = bDt[75];   Byte76 = bDt[76];   Byte77 = bDt[77];   Byte78 = bDt[78];   Byte79 = bDt[79];
        Byte80 = bDt[80];   Byte81 = bDt[81];   Byte82 = bDt[82];   Byte83 = bDt[83];   Byte84 = bDt[84];   Byte85 = bDt[85];   Byte86 = bDt[86];   Byte87 = bDt[87];   Byte88 = bDt[88];   Byte89 = bDt[89];
        Byte90 = bDt[90];   Byte91 = bDt[91];   Byte92 = bDt[92];   Byte93 = bDt[93];   Byte94 = bDt[94];   Byte95 = bDt[95];   Byte96 = bDt[96];   Byte97 = bDt[97];   Byte98 = bDt[98];   Byte99 = bDt[99];
        Byte100 = bDt[100]; Byte101 = bDt[101]; Byte102 = bDt[102]; Byte103 = bDt[103]; Byte104 = bDt[104]; Byte105 = bDt[105]; Byte106 = bDt[106]; Byte107 = bDt[107]; Byte108 = bDt[108]; Byte109 = bDt[109];
        Byte110 = bDt[110]; Byte111 = bDt[111]; Byte112 = bDt[112]; Byte113 = bDt[113]; Byte114 = bDt[114]; Byte115 = bDt[115]; Byte116 = bDt[116]; Byte117 = bDt[117]; Byte118 = bDt[118]; Byte119 = bDt[119];
        // The last row stops at index 135, matching BYTESIZE. The gap bytes 100–103, 125–127 and
        // 132–135 are copied like any others.
        Byte120 = bDt[120]; Byte121 = bDt[121]; Byte122 = bDt[122]; Byte123 = bDt[123]; Byte124 = bDt[124]; Byte125 = bDt[125]; Byte126 = bDt[126]; Byte127 = bDt[127]; Byte128 = bDt[128]; Byte129 = bDt[129];
        Byte130 = bDt[130]; Byte131 = bDt[131]; Byte132 = bDt[132]; Byte133 = bDt[133]; Byte134 = bDt[134]; Byte135 = bDt[135]; 
    }
    /// <summary>
    /// Builds a new 136-byte array from the aliases on each call, so the caller owns the result and
    /// changing it does not touch the struct. Multi-byte fields appear in the host's native byte
    /// order, because the aliases read memory as laid out rather than encoding each value.
    /// </summary>
    public byte[] GetBytes()
    {
        return new byte[] {Byte0, Byte1, Byte2, Byte3, Byte4, Byte5, Byte6, Byte7, Byte8, Byte9, Byte10, Byte11, Byte12, Byte13, Byte14, Byte15, Byte16, Byte17, Byte18, Byte19,
Byte20, Byte21, Byte22, Byte23, Byte24, Byte25, Byte26, Byte27, Byte28, Byte29, Byte30, Byte31, Byte32, Byte33, Byte34, Byte35, Byte36, Byte37, Byte38, Byte39,
Byte40, Byte41, Byte42, Byte43, Byte44, Byte45, Byte46, Byte47, Byte48, Byte49, Byte50, Byte51, Byte52, Byte53, Byte54, Byte55, Byte56, Byte57, Byte58, Byte59,
Byte60, Byte61, Byte62, Byte63, Byte64, Byte65, Byte66, Byte67, Byte68, Byte69, Byte70, Byte71, Byte72, Byte73, Byte74, Byte75, Byte76, Byte77, Byte78, Byte79,
Byte80, Byte81, Byte82, Byte83, Byte84, Byte85, Byte86, Byte87, Byte88, Byte89, Byte90, Byte91, Byte92, Byte93, Byte94, Byte95, Byte96, Byte97, Byte98, Byte99,
Byte100, Byte101, Byte102, Byte103, Byte104, Byte105, Byte106, Byte107, Byte108, Byte109, Byte110, Byte111, Byte112, Byte113, Byte114, Byte115, Byte116, Byte117, Byte118, Byte119,
Byte120, Byte121, Byte122, Byte123, Byte124, Byte125, Byte126, Byte127, Byte128, Byte129, Byte130, Byte131, Byte132, Byte133, Byte134, Byte135};
    }
    /// <summary>
    /// Produces a tagINTERACTION_GIFT from the typed fields and returns it as object, so the caller
    /// has to cast it back. Bytes in the unnamed gaps are not carried over.
    /// </summary>
    public System.Object GetValue()
    {
        tagINTERACTION_GIFT st = new tagINTERACTION_GIFT();
        st.i64PlayerFBIdx = i64PlayerFBIdx;
	    st.i64ItemDBIDX = i64ItemDBIDX;
	    st.uiItemID = uiItemID;
	    st.ucGender = ucGender;
	    // The name is a fresh 100-byte array from GetName, so the returned object shares no
	    // storage with this struct. It always has exactly 100 bytes, whatever the name's real
	    // length.
	    st.acName = GetName();
	    st.uiIndex = uiIndex;
        return st;
    }
    /// <summary>
    /// The reverse of GetValue. value must be a tagINTERACTION_GIFT, otherwise the cast throws
    /// InvalidCastException. Only the named fields are written; the gap bytes keep whatever they
    /// held, for example content left by an earlier SetByte.
    /// </summary>
    public void SetValue(System.Object value)
    {
        tagINTERACTION_GIFT st = (tagINTERACTION_GIFT)value;

        i64PlayerFBIdx = st.i64PlayerFBIdx;
	    i64ItemDBIDX = st.i64ItemDBIDX;
	    uiItemID = st.uiItemID;
	    ucGender = st.ucGender;
	    uiIndex = st.uiIndex;
        // The name is set last. If acName has fewer than 100 entries, the exception comes after
        // the four numeric fields have already been updated, leaving the struct half written.
        SetName(st.acName);
    }
    /// <summary>
    /// 克隆对象
    /// </summary>
    /// <returns></returns>
    public StructGInterFace Clone()
    {
        // Returns a new struct with every byte zero instead of a copy of this instance's fields,
        // giving a blank record of the same layout to fill through SetByte or SetValue. Returning
        // it as the interface boxes it.
        InteractionGiftBytes st = new InteractionGiftBytes();
        return st;
    }

	#region 字符串设置
 

	/// <summary>
	/// Collects acMasterName_0 to acMasterName_99 into a new array of length 100, including
	/// trailing zero bytes. Nothing is trimmed or decoded.
	/// </summary>
	private byte[] GetName()
    {
		// Order matches the field offsets, so index i of the result is the byte at offset i of the
		// record.
		return new byte[]{acMasterName_0, acMasterName_1, acMasterName_2, acMasterName_3, acMasterName_4, acMasterName_5, acMasterName_6, acMasterName_7, acMasterName_8, acMasterName_9, acMasterName_10, acMasterName_11, acMasterName_12, acMasterName_13, acMasterName_14, acMasterName_15, acMasterName_16, acMasterName_17, acMasterName_18, acMasterName_19, acMasterName_20, acMasterName_21, acMasterName_22, acMasterName_23, acMasterName_24, acMasterName_25, acMasterName_26, acMasterName_27, acMasterName_28, acMasterName_29, acMasterName_30, acMasterName_31, acMasterName_32, acMasterName_33, acMasterName_34, acMasterName_35, acMasterName_36, acMasterName_37, acMasterName_38, acMasterName_39, acMasterName_40, acMasterName_41, acMasterName_42, acMasterName_43, acMasterName_44, acMasterName_45, acMasterName_46, acMasterName_47, acMasterName_48, acMasterName_49, acMasterName_50, acMasterName_51, acMasterName_52, acMasterName_53, acMasterName_54, acMasterName_55, acMasterName_56, acMasterName_57, acMasterName_58, acMasterName_59, acMasterName_60, acMasterName_61, acMasterName_62, acMasterName_63, acMasterName_64, acMasterName_65, acMasterName_66, acMasterName_67, acMasterName_68, acMasterName_69, acMasterName_70, acMasterName_71, acMasterName_72, acMasterName_73, acMasterName_74, acMasterName_75, acMasterName_76, acMasterName_77, acMasterName_78, acMasterName_79, acMasterName_80, acMasterName_81, acMasterName_82, acMasterName_83, acMasterName_84, acMasterName_85, acMasterName_86, acMasterName_87, acMasterName_88, acMasterName_89, acMasterName_90, acMasterName_91, acMasterName_92, acMasterName_93, acMasterName_94, acMasterName_95, acMasterName_96, acMasterName_97, acMasterName_98, acMasterName_99};
    }

    /// <summary>
    /// Copies bDt[0..99] into the name fields. At least 100 entries are required, or
    /// IndexOutOfRangeException stops the copy midway with the lower fields already changed; extra
    /// entries are ignored. A shorter name has to arrive padded: a 5-byte name placed in a zeroed
    /// 100-byte array leaves the remaining 95 fields zero.
    /// </summary>
    private void SetName(byte[] bDt)
    {
        // Each row covers ten consecutive offsets, so acMasterName_i always receives bDt[i] and
        // the name keeps its byte order.
        acMasterName_0 = bDt[0];  acMasterName_1 = bDt[1];  acMasterName_2 = bDt[2];  acMasterName_3 = bDt[3];  acMasterName_4 = bDt[4];  acMasterName_5 = bDt[5];  acMasterName_6 = bDt[6];  acMasterName_7 = bDt[7];  acMasterName_8 = bDt[8];  acMasterName_9 = bDt[9];  
        acMasterName_10 = bDt[10];  acMasterName_11 = bDt[11];  acMasterName_12 = bDt[12];  acMasterName_13 = bDt[13];  acMasterName_14 = bDt[14];  acMasterName_15 = bDt[15];  acMasterName_16 = bDt[16];  acMasterName_17 = bDt[17];  acMasterName_18 = bDt[18];  acMasterName_19 = bDt[19];
        acMasterName_20 = bDt[20];  acMasterName_21 = bDt[21];  acMasterName_22 = bDt[22];  acMasterName_23 = bDt[23];  acMasterName_24 = bDt[24];  acMasterName_25 = bDt[25];  acMasterName_26 = bDt[26];  acMasterName_27 = bDt[27];  acMasterName_28 = bDt[28];  acMasterName_29 = bDt[29];
        acMasterName_30 = bDt[30];  acMasterName_31 = bDt[31];  acMasterName_32 = bDt[32];  acMasterName_33 = bDt[33];  acMasterName_34 = bDt[34];  acMasterName_35 = bDt[35];  acMasterName_36 = bDt[36];  acMasterName_37 = bDt[37];  acMasterName_38 = bDt[38];  acMasterName_39 = bDt[39];
        acMasterName_40 = bDt[40];  acMasterName_41 = bDt[41];  acMasterName_42 = bDt[42];  acMasterName_43 = bDt[43];  acMasterName_44 = bDt[44];  acMasterName_45 = bDt[45];  acMasterName_46 = bDt[46];  acMasterName_47 = bDt[47];  acMasterName_48 = bDt[48];  acMasterName_49 = bDt[49];
        acMasterName_50 = bDt[50];  acMasterName_51 = bDt[51];  acMasterName_52 = bDt[52];  acMasterName_53 = bDt[53];  acMasterName_54 = bDt[54];  acMasterName_55 = bDt[55];  acMasterName_56 = bDt[56];  acMasterName_57 = bDt[57];  acMasterName_58 = bDt[58];  acMasterName_59 = bDt[59];
        acMasterName_60 = bDt[60];  acMasterName_61 = bDt[61];  acMasterName_62 = bDt[62];  acMasterName_63 = bDt[63];  acMasterName_64 = bDt[64];  acMasterName_65 = bDt[65];  acMasterName_66 = bDt[66];  acMasterName_67 = bDt[67];  acMasterName_68 = bDt[68];  acMasterName_69 = bDt[69];
        acMasterName_70 = bDt[70];  acMasterName_71 = bDt[71];  acMasterName_72 = bDt[72];  acMasterName_73 = bDt[73];  acMasterName_74 = bDt[74];  acMasterName_75 = bDt[75];  acMasterName_76 = bDt[76];  acMasterName_77 = bDt[77];  acMasterName_78 = bDt[78];  acMasterName_79 = bDt[79];
        acMasterName_80 = bDt[80];  acMasterName_81 = bDt[81];  acMasterName_82 = bDt[82];  acMasterName_83 = bDt[83];  acMasterName_84 = bDt[84];  acMasterName_85 = bDt[85];  acMasterName_86 = bDt[86];  acMasterName_87 = bDt[87];  acMasterName_88 = bDt[88];  acMasterName_89 = bDt[89];
        acMasterName_90 = bDt[90];  acMasterName_91 = bDt[91];  acMasterName_92 = bDt[92];  acMasterName_93 = bDt[93];  acMasterName_94 = bDt[94];  acMasterName_95 = bDt[95];  acMasterName_96 = bDt[96];  acMasterName_97 = bDt[97];  acMasterName_98 = bDt[98];  acMasterName_99 = bDt[99];
    }
    #endregion
}
