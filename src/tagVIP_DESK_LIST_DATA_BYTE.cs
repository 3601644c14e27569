/*
 * Holds one 300-byte record whose bytes can be read as typed fields or as raw bytes, and converts
 * it to and from a tagAvaVipDeskListData object. Explicit offsets place the typed fields end to
 * end from offset 0 to 299, and a second set of single-byte fields, Byte0 to Byte299, overlays
 * that same range. SetByte and GetBytes move raw data through the overlay, while GetValue and
 * SetValue copy the typed view to and from the object, using four private helpers for the two
 * 100-byte name blocks. Because both views share storage, a write through either is visible
 * through the other.
 */
using System;
using System.Runtime.InteropServices;
 
/// <summary>
/// Explicit layout makes every field name its own byte offset, and that is what lets Byte0 to
/// Byte299 occupy the same memory as the typed fields. Under sequential or automatic layout the
/// runtime would place them one after another, the overlay would not exist, and SetByte would no
/// longer fill the typed fields.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
struct tagVIP_DESK_LIST_DATA_BYTE : StructGInterFace
{
    /// <summary>
    /// The value matches the end of the last typed field: bShowDanceRecord sits at offset 299 and
    /// takes one byte, so the record spans 0 to 299. GetSize returns this constant instead of
    /// measuring the struct, so moving or adding a field past 299 also means changing this value,
    /// the Byte overlay, SetByte and GetBytes.
    /// </summary>
    private const int BYTESIZE = 300;
   
 
    /// <summary>
    /// Covers offsets 0 to 7, the same bytes as Byte0 to Byte7. When filled from raw bytes the
    /// value follows the platform's byte order; on a little-endian machine the bytes 01 00 00 00 00
    /// 00 00 00 read as 1, while 00 00 00 00 00 00 00 01 read as 72057594037927936.
    /// </summary>
    [FieldOffset(0)]	
    public Int64 i64RoomID;
    /// <summary>
    /// Covers offsets 8 to 15, so Byte8 is its lowest-address byte. GetValue and SetValue copy it
    /// unchanged to and from the member of the same name, with no range check.
    /// </summary>
    [FieldOffset(8)]	
    public Int64 i64MasterDBIdx;
    /// <summary>
    /// Covers offsets 16 to 23 and is copied unchanged in both directions, like the two fields
    /// above it.
    /// </summary>
    [FieldOffset(16)]	
    public Int64	i64MasterFbIdx;
 
    /// <summary>
    /// These five 8-byte fields run back to back from offset 24: i64FbIdx0 at 24, i64FbIdx1 at 32,
    /// i64FbIdx2 at 40, i64FbIdx3 at 48 and i64FbIdx4 at 56 through 63. GetValue stores them in
    /// i64MemberFBIdx[0] to [4] in that order, and SetValue reads them back index by index, so
    /// their numbering must match the array index.
    /// </summary>
    [FieldOffset(24)]	
    public Int64	i64FbIdx0;
    [FieldOffset(32)]	
    public Int64	i64FbIdx1;
    [FieldOffset(40)]	
    public Int64	i64FbIdx2;
    [FieldOffset(48)]	
    public Int64	i64FbIdx3;
    [FieldOffset(56)]	
    public Int64	i64FbIdx4;
 
 
 
  	/// <summary>
  	/// The master name is kept as 100 separate one-byte fields at offsets 64 to 163, one per array
  	/// slot, so acMasterName_N lives at offset 64 + N. GetName gathers them in index order into a
  	/// 100-byte array and SetName scatters an array back, and in neither direction is any text
  	/// decoding or length check applied to the bytes.
  	/// </summary>
  	[FieldOffset(64)]	    
	public byte acMasterName_0;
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
  	/// acMasterName_99 at offset 163 is the last name byte; the next field starts at 164, so the
  	/// name block ends exactly where the member bytes begin and nothing is left between them.
  	/// </summary>
  	[FieldOffset(163)]	    
	public byte acMasterName_99;
 
 
 
	/// <summary>
	/// Five one-byte slots at offsets 164 to 168 pair by index with i64FbIdx0 to i64FbIdx4:
	/// GetValue writes ucMemberSex0 into ucMemberSex[0] just as it writes i64FbIdx0 into
	/// i64MemberFBIdx[0], and SetValue reads both back from the same index.
	/// </summary>
	[FieldOffset(164)]	    
	public byte ucMemberSex0;
	[FieldOffset(165)]	
    public byte ucMemberSex1;
	[FieldOffset(166)]	
    public byte ucMemberSex2;
	[FieldOffset(167)]	
    public byte ucMemberSex3;
	[FieldOffset(168)]	
    public byte ucMemberSex4;
	/// <summary>
	/// Offset 169, directly after the five member bytes; it is copied on its own and is not part of
	/// the ucMemberSex array in tagAvaVipDeskListData.
	/// </summary>
	[FieldOffset(169)]	
    public byte ucMasterSex;
	/// <summary>
	/// A signed 16-bit value over offsets 170 and 171, which Byte170 and Byte171 alias. From raw
	/// bytes, FF FF reads as -1 in either byte order, while 01 00 reads as 1 on a little-endian
	/// machine and as 256 on a big-endian one.
	/// </summary>
	[FieldOffset(170)]	
    public Int16 sMasterArea;
 
	/// <summary>
	/// Offset 172. The count is copied as a plain byte in both directions; nothing in this struct
	/// compares it with how many of the five member slots hold data, so the two can disagree.
	/// </summary>
	[FieldOffset(172)]	
    public byte ucMemberNum;
	/// <summary>
	/// Seven single-byte settings run from offset 173 to 179 with no gaps. Each one is copied
	/// unchanged between this struct and the same-named member of tagAvaVipDeskListData, and none
	/// is checked against any allowed range.
	/// </summary>
	[FieldOffset(173)]	
    public System.Byte ucServerNO;
	[FieldOffset(174)]	
    public System.Byte ucGameType;
	[FieldOffset(175)]	
    public System.Byte ucDanceKind;
	[FieldOffset(176)]	
    public System.Byte ucDanceLV;
	[FieldOffset(177)]	
    public System.Byte ucLimitSex;
	[FieldOffset(178)]	
    public System.Byte ucBGStyle;
	[FieldOffset(179)]	
    public System.Byte ucPlayerStyle;
 
  	/// <summary>
  	/// The desk name mirrors the master name: 100 one-byte fields at offsets 180 to 279, so
  	/// acDeskName_N lives at offset 180 + N. GetDeskName and SetDeskName move them to and from a
  	/// 100-byte array in index order without interpreting the bytes.
  	/// </summary>
  	[FieldOffset(180)]	    
	public byte acDeskName_0;
  	[FieldOffset(181)]	    
	public byte acDeskName_1;
  	[FieldOffset(182)]	    
	public byte acDeskName_2;
  	[FieldOffset(183)]	    
	public byte acDeskName_3;
  	[FieldOffset(184)]	    
	public byte acDeskName_4;
  	[FieldOffset(185)]	    
	public byte acDeskName_5;
  	[FieldOffset(186)]	    
	public byte acDeskName_6;
  	[FieldOffset(187)]	    
	public byte acDeskName_7;
  	[FieldOffset(188)]	    
	public byte acDeskName_8;
  	[FieldOffset(189)]	    
	public byte acDeskName_9;
  	[FieldOffset(190)]	    
	public byte acDeskName_10;
  	[FieldOffset(191)]	    
	public byte acDeskName_11;
  	[FieldOffset(192)]	    
	public byte acDeskName_12;
  	[FieldOffset(193)]	    
	public byte acDeskName_13;
  	[FieldOffset(194)]	    
	public byte acDeskName_14;
  	[FieldOffset(195)]	    
	public byte acDeskName_15;
  	[FieldOffset(196)]	    
	public byte acDeskName_16;
  	[FieldOffset(197)]	    
	public byte acDeskName_17;
  	[FieldOffset(198)]	    
	public byte acDeskName_18;
  	[FieldOffset(199)]	    
	public byte acDeskName_19;
  	[FieldOffset(200)]	    
	public byte acDeskName_20;
  	[FieldOffset(201)]	    
	public byte acDeskName_21;
  	[FieldOffset(202)]	    
	public byte acDeskName_22;
  	[FieldOffset(203)]	    
	public byte acDeskName_23;
  	[FieldOffset(204)]	    
	public byte acDeskName_24;
  	[FieldOffset(205)]	    
	public byte acDeskName_25;
  	[FieldOffset(206)]	    
	public byte acDeskName_26;
  	[FieldOffset(207)]	    
	public byte acDeskName_27;
  	[FieldOffset(208)]	    
	public byte acDeskName_28;
  	[FieldOffset(209)]	    
	public byte acDeskName_29;
  	[FieldOffset(210)]	    
	public byte acDeskName_30;
  	[FieldOffset(211)]	    
	public byte acDeskName_31;
  	[FieldOffset(212)]	    
	public byte acDeskName_32;
  	[FieldOffset(213)]	    
	public byte acDeskName_33;
  	[FieldOffset(214)]	    
	public byte acDeskName_34;
  	[FieldOffset(215)]	    
	public byte acDeskName_35;
  	[FieldOffset(216)]	    
	public byte acDeskName_36;
  	[FieldOffset(217)]	    
	public byte acDeskName_37;
  	[FieldOffset(218)]	    
	public byte acDeskName_38;
  	[FieldOffset(219)]	    
	public byte acDeskName_39;
  	[FieldOffset(220)]	    
	public byte acDeskName_40;
  	[FieldOffset(221)]	    
	public byte acDeskName_41;
  	[FieldOffset(222)]	    
	public byte acDeskName_42;
  	[FieldOffset(223)]	    
	public byte acDeskName_43;
  	[FieldOffset(224)]	    
	public byte acDeskName_44;
  	[FieldOffset(225)]	    
	public byte acDeskName_45;
  	[FieldOffset(226)]	    
	public byte acDeskName_46;
  	[FieldOffset(227)]	    
	public byte acDeskName_47;
  	[FieldOffset(228)]	    
	public byte acDeskName_48;
  	[FieldOffset(229)]	    
	public byte acDeskName_49;
  	[FieldOffset(230)]	    
	public byte acDeskName_50;
  	[FieldOffset(231)]	    
	public byte acDeskName_51;
  	[FieldOffset(232)]	    
	public byte acDeskName_52;
  	[FieldOffset(233)]	    
	public byte acDeskName_53;
  	[FieldOffset(234)]	    
	public byte acDeskName_54;
  	[FieldOffset(235)]	    
	public byte acDeskName_55;
  	[FieldOffset(236)]	    
	public byte acDeskName_56;
  	[FieldOffset(237)]	    
	public byte acDeskName_57;
  	[FieldOffset(238)]	    
	public byte acDeskName_58;
  	[FieldOffset(239)]	    
	public byte acDeskName_59;
  	[FieldOffset(240)]	    
	public byte acDeskName_60;
  	[FieldOffset(241)]	    
	public byte acDeskName_61;
  	[FieldOffset(242)]	    
	public byte acDeskName_62;
  	[FieldOffset(243)]	    
	public byte acDeskName_63;
  	[FieldOffset(244)]	    
	public byte acDeskName_64;
  	[FieldOffset(245)]	    
	public byte acDeskName_65;
  	[FieldOffset(246)]	    
	public byte acDeskName_66;
  	[FieldOffset(247)]	    
	public byte acDeskName_67;
  	[FieldOffset(248)]	    
	public byte acDeskName_68;
  	[FieldOffset(249)]	    
	public byte acDeskName_69;
  	[FieldOffset(250)]	    
	public byte acDeskName_70;
  	[FieldOffset(251)]	    
	public byte acDeskName_71;
  	[FieldOffset(252)]	    
	public byte acDeskName_72;
  	[FieldOffset(253)]	    
	public byte acDeskName_73;
  	[FieldOffset(254)]	    
	public byte acDeskName_74;
  	[FieldOffset(255)]	    
	public byte acDeskName_75;
  	[FieldOffset(256)]	    
	public byte acDeskName_76;
  	[FieldOffset(257)]	    
	public byte acDeskName_77;
  	[FieldOffset(258)]	    
	public byte acDeskName_78;
  	[FieldOffset(259)]	    
	public byte acDeskName_79;
  	[FieldOffset(260)]	    
	public byte acDeskName_80;
  	[FieldOffset(261)]	    
	public byte acDeskName_81;
  	[FieldOffset(262)]	    
	public byte acDeskName_82;
  	[FieldOffset(263)]	    
	public byte acDeskName_83;
  	[FieldOffset(264)]	    
	public byte acDeskName_84;
  	[FieldOffset(265)]	    
	public byte acDeskName_85;
  	[FieldOffset(266)]	    
	public byte acDeskName_86;
  	[FieldOffset(267)]	    
	public byte acDeskName_87;
  	[FieldOffset(268)]	    
	public byte acDeskName_88;
  	[FieldOffset(269)]	    
	public byte acDeskName_89;
  	[FieldOffset(270)]	    
	public byte acDeskName_90;
  	[FieldOffset(271)]	    
	public byte acDeskName_91;
  	[FieldOffset(272)]	    
	public byte acDeskName_92;
  	[FieldOffset(273)]	    
	public byte acDeskName_93;
  	[FieldOffset(274)]	    
	public byte acDeskName_94;
  	[FieldOffset(275)]	    
	public byte acDeskName_95;
  	[FieldOffset(276)]	    
	public byte acDeskName_96;
  	[FieldOffset(277)]	    
	public byte acDeskName_97;
  	[FieldOffset(278)]	    
	public byte acDeskName_98;
  	/// <summary>
  	/// acDeskName_99 at offset 279 is the last desk name byte; the counters begin at 280, so the
  	/// desk name block and the counter block touch without overlap.
  	/// </summary>
  	[FieldOffset(279)]	    
	public byte acDeskName_99;
 
    
	/// <summary>
	/// An unsigned 32-bit counter over offsets 280 to 283. Being unsigned, raw bytes FF FF FF FF
	/// read as 4294967295 rather than -1, and a value received through SetValue is stored without
	/// any cap.
	/// </summary>
	[FieldOffset(280)]	
    public uint uiTodayDance;
    /// <summary>
    /// Offsets 284 to 287, another unsigned 32-bit value placed directly after uiTodayDance with no
    /// padding between them.
    /// </summary>
    [FieldOffset(284)]	
    public uint uiAllDanceNum;
    /// <summary>
    /// Offsets 288 to 291; together with the two counters above it, this field fills twelve bytes
    /// starting at offset 280.
    /// </summary>
    [FieldOffset(288)]	
    public uint uiDanceScore;
 
	/// <summary>
	/// An unsigned 16-bit value over offsets 292 and 293, so its range from raw bytes is 0 to
	/// 65535; on a little-endian machine bytes 0A 00 read as 10.
	/// </summary>
	[FieldOffset(292)]	
    public System.UInt16 usMasterLV;
 
    /// <summary>
    /// The six flags take one byte each, from bAct1 at 294 to bShowDanceRecord at 299. A raw 0
    /// there reads as false; when the record is filled through SetByte, whatever byte the array
    /// holds at that offset is placed in the flag unchanged.
    /// </summary>
    [FieldOffset(294)]	
    public bool bAct1;
    [FieldOffset(295)]	
    public bool bAct2;
    [FieldOffset(296)]	
    public bool bAct3;
    [FieldOffset(297)]	
    public bool bAct4;
    [FieldOffset(298)]	
    public bool bFriendDesk;
    /// <summary>
    /// Offset 299 is the final byte of the record, which is why BYTESIZE is 300 and why the overlay
    /// below stops at Byte299.
    /// </summary>
    [FieldOffset(299)]	
    public bool bShowDanceRecord;
 
    //覆盖首字节
 
    [FieldOffset(0)]	
    public Byte Byte0;
    /// <summary>
    /// ByteN sits at offset N, so each one aliases part of whichever typed field covers that
    /// offset. For example, Byte8 is the lowest-address byte of i64MasterDBIdx, and Byte170 and
    /// Byte171 together hold sMasterArea.
    /// </summary>
    [FieldOffset(1)]	
    public Byte Byte1;
    [FieldOffset(2)]	
    public Byte Byte2;
    [FieldOffset(3)]	
    public Byte Byte3;
    [FieldOffset(4)]	
    public Byte Byte4;
    [FieldOffset(5)]	
    public Byte Byte5;
    [FieldOffset(6)]	
    public Byte Byte6;
    [FieldOffset(7)]	
    public Byte Byte7;
    [FieldOffset(8)]	
    public Byte Byte8;
    [FieldOffset(9)]	
    public Byte Byte9;
    [FieldOffset(10)]	
    public Byte Byte10;
    [FieldOffset(11)]	
    public Byte Byte11;
    [FieldOffset(12)]	
    public Byte Byte12;
    [FieldOffset(13)]	
    public Byte Byte13;
    [FieldOffset(14)]	
    public Byte Byte14;
    [FieldOffset(15)]	
    public Byte Byte15;
    [FieldOffset(16)]	
    public Byte Byte16;
    [FieldOffset(17)]	
    public Byte Byte17;
    [FieldOffset(18)]	
    public Byte Byte18;
    [FieldOffset(19)]	
    public Byte Byte19;
    [FieldOffset(20)]	
    public Byte Byte20;
    [FieldOffset(21)]	
    public Byte Byte21;
    [FieldOffset(22)]	
    public Byte Byte22;
    [FieldOffset(23)]	
    public Byte Byte23;
    [FieldOffset(24)]	
    public Byte Byte24;
    [FieldOffset(25)]	
    public Byte Byte25;
    [FieldOffset(26)]	
    public Byte Byte26;
    [FieldOffset(27)]	
    public Byte Byte27;
    [FieldOffset(28)]	
    public Byte Byte28;
    [FieldOffset(29)]	
    public Byte Byte29;
    [FieldOffset(30)]	
    public Byte Byte30;
    [FieldOffset(31)]	
    public Byte Byte31;
    [FieldOffset(32)]	
    public Byte Byte32;
    [FieldOffset(33)]	
    public Byte Byte33;
    [FieldOffset(34)]	
    public Byte Byte34;
    [FieldOffset(35)]	
    public Byte Byte35;
    [FieldOffset(36)]	
    public Byte Byte36;
    [FieldOffset(37)]	
    public Byte Byte37;
    [FieldOffset(38)]	
    public Byte Byte38;
    [FieldOffset(39)]	
    public Byte Byte39;
    [FieldOffset(40)]	
    public Byte Byte40;
    [FieldOffset(41)]	
    public Byte Byte41;
    [FieldOffset(42)]	
    public Byte Byte42;
    [FieldOffset(43)]	
    public Byte Byte43;
    [FieldOffset(44)]	
    public Byte Byte44;
    [FieldOffset(45)]	
    public Byte Byte45;
    [FieldOffset(46)]	
    public Byte Byte46;
    [FieldOffset(47)]	
    public Byte Byte47;
    [FieldOffset(48)]	
    public Byte Byte48;
    [FieldOffset(49)]	
    public Byte Byte49;
    [FieldOffset(50)]	
    public Byte Byte50;
    [FieldOffset(51)]	
    public Byte Byte51;
    [FieldOffset(52)]	
    public Byte Byte52;
    [FieldOffset(53)]	
    public Byte Byte53;
    [FieldOffset(54)]	
    public Byte Byte54;
    [FieldOffset(55)]	
    public Byte Byte55;
    [FieldOffset(56)]	
    public Byte Byte56;
    [FieldOffset(57)]	
    public Byte Byte57;
    [FieldOffset(58)]	
    public Byte Byte58;
    [FieldOffset(59)]	
    public Byte Byte59;
    [FieldOffset(60)]	
    public Byte Byte60;
    [FieldOffset(61)]	
    public Byte Byte61;
    [FieldOffset(62)]	
    public Byte Byte62;
    [FieldOffset(63)]	
    public Byte Byte63;
    /// <summary>
    /// Byte64 to Byte163 coincide one for one with acMasterName_0 to acMasterName_99, so ByteN is
    /// the same storage as acMasterName at index N minus 64; Byte100, for instance, is
    /// acMasterName_36.
    /// </summary>
    [FieldOffset(64)]	
    public Byte Byte64;
    [FieldOffset(65)]	
    public Byte Byte65;
    [FieldOffset(66)]	
    public Byte Byte66;
    [FieldOffset(67)]	
    public Byte Byte67;
    [FieldOffset(68)]	
    public Byte Byte68;
    [FieldOffset(69)]	
    public Byte Byte69;
    [FieldOffset(70)]	
    public Byte Byte70;
    [FieldOffset(71)]	
    public Byte Byte71;
    [FieldOffset(72)]	
    public Byte Byte72;
    [FieldOffset(73)]	
    public Byte Byte73;
    [FieldOffset(74)]	
    public Byte Byte74;
    [FieldOffset(75)]	
    public Byte Byte75;
    [FieldOffset(76)]	
    public Byte Byte76;
    [FieldOffset(77)]	
    public Byte Byte77;
    [FieldOffset(78)]	
    public Byte Byte78;
    [FieldOffset(79)]	
    public Byte Byte79;
    [FieldOffset(80)]	
    public Byte Byte80;
    [FieldOffset(81)]	
    public Byte Byte81;
    [FieldOffset(82)]	
    public Byte Byte82;
    [FieldOffset(83)]	
    public Byte Byte83;
    [FieldOffset(84)]	
    public Byte Byte84;
    [FieldOffset(85)]	
    public Byte Byte85;
    [FieldOffset(86)]	
    public Byte Byte86;
    [FieldOffset(87)]	
    public Byte Byte87;
    [FieldOffset(88)]	
    public Byte Byte88;
    [FieldOffset(89)]	
    public Byte Byte89;
    [FieldOffset(90)]	
    public Byte Byte90;
    [FieldOffset(91)]	
    public Byte Byte91;
    [FieldOffset(92)]	
    public Byte Byte92;
    [FieldOffset(93)]	
    public Byte Byte93;
    [FieldOffset(94)]	
    public Byte Byte94;
    [FieldOffset(95)]	
    public Byte Byte95;
    [FieldOffset(96)]	
    public Byte Byte96;
    [FieldOffset(97)]	
    public Byte Byte97;
    [FieldOffset(98)]	
    public Byte Byte98;
    [FieldOffset(99)]	
    public Byte Byte99;
    [FieldOffset(100)]	
    public Byte Byte100;
    [FieldOffset(101)]	
    public Byte Byte101;
    [FieldOffset(102)]	
    public Byte Byte102;
    [FieldOffset(103)]	
    public Byte Byte103;
    [FieldOffset(104)]	
    public Byte Byte104;
    [FieldOffset(105)]	
    public Byte Byte105;
    [FieldOffset(106)]	
    public Byte Byte106;
    [FieldOffset(107)]	
    public Byte Byte107;
    [FieldOffset(108)]	
    public Byte Byte108;
    [FieldOffset(109)]	
    public Byte Byte109;
    [FieldOffset(110)]	
    public Byte Byte110;
    [FieldOffset(111)]	
    public Byte Byte111;
    [FieldOffset(112)]	
    public Byte Byte112;
    [FieldOffset(113)]	
    public Byte Byte113;
    [FieldOffset(114)]	
    public Byte Byte114;
    [FieldOffset(115)]	
    public Byte Byte115;
    [FieldOffset(116)]	
    public Byte Byte116;
    [FieldOffset(117)]	
    public Byte Byte117;
    [FieldOffset(118)]	
    public Byte Byte118;
    [FieldOffset(119)]	
    public Byte Byte119;
    [FieldOffset(120)]	
    public Byte Byte120;
    [FieldOffset(121)]	
    public Byte Byte121;
    [FieldOffset(122)]	
    public Byte Byte122;
    [FieldOffset(123)]	
    public Byte Byte123;
    [FieldOffset(124)]	
    public Byte Byte124;
    [FieldOffset(125)]	
    public Byte Byte125;
    [FieldOffset(126)]	
    public Byte Byte126;
    [FieldOffset(127)]	
    public Byte Byte127;
    [FieldOffset(128)]	
    public Byte Byte128;
    [FieldOffset(129)]	
    public Byte Byte129;
    [FieldOffset(130)]	
    public Byte Byte130;
    [FieldOffset(131)]	
    public Byte Byte131;
    [FieldOffset(132)]	
    public Byte Byte132;
    [FieldOffset(133)]	
    public Byte Byte133;
    [FieldOffset(134)]	
    public Byte Byte134;
    [FieldOffset(135)]	
    public Byte Byte135;
    [FieldOffset(136)]	
    public Byte Byte136;
    [FieldOffset(137)]	
    public Byte Byte137;
    [FieldOffset(138)]	
    public Byte Byte138;
    [FieldOffset(139)]	
    public Byte Byte139;
    [FieldOffset(140)]	
    public Byte Byte140;
    [FieldOffset(141)]	
    public Byte Byte141;
    [FieldOffset(142)]	
    public Byte Byte142;
    [FieldOffset(143)]	
    public Byte Byte143;
    [FieldOffset(144)]	
    public Byte Byte144;
    [FieldOffset(145)]	
    public Byte Byte145;
    [FieldOffset(146)]	
    public Byte Byte146;
    [FieldOffset(147)]	
    public Byte Byte147;
    [FieldOffset(148)]	
    public Byte Byte148;
    [FieldOffset(149)]	
    public Byte Byte149;
    [FieldOffset(150)]	
    public Byte Byte150;
    [FieldOffset(151)]	
    public Byte Byte151;
    [FieldOffset(152)]	
    public Byte Byte152;
    [FieldOffset(153)]	
    public Byte Byte153;
    [FieldOffset(154)]	
    public Byte Byte154;
    [FieldOffset(155)]	
    public Byte Byte155;
    [FieldOffset(156)]	
    public Byte Byte156;
    [FieldOffset(157)]	
    public Byte Byte157;
    [FieldOffset(158)]	
    public Byte Byte158;
    [FieldOffset(159)]	
    public Byte Byte159;
    [FieldOffset(160)]	
    public Byte Byte160;
    [FieldOffset(161)]	
    public Byte Byte161;
    [FieldOffset(162)]	
    public Byte Byte162;
    [FieldOffset(163)]	
    public Byte Byte163;
    [FieldOffset(164)]	
    public Byte Byte164;
    [FieldOffset(165)]	
    public Byte Byte165;
    [FieldOffset(166)]	
    public Byte Byte166;
    [FieldOffset(167)]	
    public Byte Byte167;
    [FieldOffset(168)]	
    public Byte Byte168;
    [FieldOffset(169)]	
    public Byte Byte169;
    [FieldOffset(170)]	
    public Byte Byte170;
    [FieldOffset(171)]	
    public Byte Byte171;
    [FieldOffset(172)]	
    public Byte Byte172;
    [FieldOffset(173)]	
    public Byte Byte173;
    [FieldOffset(174)]	
    public Byte Byte174;
    [FieldOffset(175)]	
    public Byte Byte175;
    [FieldOffset(176)]	
    public Byte Byte176;
    [FieldOffset(177)]	
    public Byte Byte177;
    [FieldOffset(178)]	
    public Byte Byte178;
    [FieldOffset(179)]	
    public Byte Byte179;
    /// <summary>
    /// Byte180 to Byte279 coincide with acDeskName_0 to acDeskName_99, so Byte200 and acDeskName_20
    /// are the same byte.
    /// </summary>
    [FieldOffset(180)]	
    public Byte Byte180;
    [FieldOffset(181)]	
    public Byte Byte181;
    [FieldOffset(182)]	
    public Byte Byte182;
    [FieldOffset(183)]	
    public Byte Byte183;
    [FieldOffset(184)]	
    public Byte Byte184;
    [FieldOffset(185)]	
    public Byte Byte185;
    [FieldOffset(186)]	
    public Byte Byte186;
    [FieldOffset(187)]	
    public Byte Byte187;
    [FieldOffset(188)]	
    public Byte Byte188;
    [FieldOffset(189)]	
    public Byte Byte189;
    [FieldOffset(190)]	
    public Byte Byte190;
    [FieldOffset(191)]	
    public Byte Byte191;
    [FieldOffset(192)]	
    public Byte Byte192;
    [FieldOffset(193)]	
    public Byte Byte193;
    [FieldOffset(194)]	
    public Byte Byte194;
    [FieldOffset(195)]	
    public Byte Byte195;
    [FieldOffset(196)]	
    public Byte Byte196;
    [FieldOffset(197)]	
    public Byte Byte197;
    [FieldOffset(198)]	
    public Byte Byte198;
    [FieldOffset(199)]	
    public Byte Byte199;
    [FieldOffset(200)]	
    public Byte Byte200;
    [FieldOffset(201)]	
    public Byte Byte201;
    [FieldOffset(202)]	
    public Byte Byte202;
    [FieldOffset(203)]	
    public Byte Byte203;
    [FieldOffset(204)]	
    public Byte Byte204;
    [FieldOffset(205)]	
    public Byte Byte205;
    [FieldOffset(206)]	
    public Byte Byte206;
    [FieldOffset(207)]	
    public Byte Byte207;
    [FieldOffset(208)]	
    public Byte Byte208;
    [FieldOffset(209)]	
    public Byte Byte209;
    [FieldOffset(210)]	
    public Byte Byte210;
    [FieldOffset(211)]	
    public Byte Byte211;
    [FieldOffset(212)]	
    public Byte Byte212;
    [FieldOffset(213)]	
    public Byte Byte213;
    [FieldOffset(214)]	
    public Byte Byte214;
    [FieldOffset(215)]	
    public Byte Byte215;
    [FieldOffset(216)]	
    public Byte Byte216;
    [FieldOffset(217)]	
    public Byte Byte217;
    [FieldOffset(218)]	
    public Byte Byte218;
    [FieldOffset(219)]	
    public Byte Byte219;
    [FieldOffset(220)]	
    public Byte Byte220;
    [FieldOffset(221)]	
    public Byte Byte221;
    [FieldOffset(222)]	
    public Byte Byte222;
    [FieldOffset(223)]	
    public Byte Byte223;
    [FieldOffset(224)]	
    public Byte Byte224;
    [FieldOffset(225)]	
    public Byte Byte225;
    [FieldOffset(226)]	
    public Byte Byte226;
    [FieldOffset(227)]	
    public Byte Byte227;
    [FieldOffset(228)]	
    public Byte Byte228;
    [FieldOffset(229)]	
    public Byte Byte229;
    [FieldOffset(230)]	
    public Byte Byte230;
    [FieldOffset(231)]	
    public Byte Byte231;
    [FieldOffset(232)]	
    public Byte Byte232;
    [FieldOffset(233)]	
    public Byte Byte233;
    [FieldOffset(234)]	
    public Byte Byte234;
    [FieldOffset(235)]	
    public Byte Byte235;
    [FieldOffset(236)]	
    public Byte Byte236;
    [FieldOffset(237)]	
    public Byte Byte237;
    [FieldOffset(238)]	
    public Byte Byte238;
    [FieldOffset(239)]	
    public Byte Byte239;
    [FieldOffset(240)]	
    public Byte Byte240;
    [FieldOffset(241)]	
    public Byte Byte241;
    [FieldOffset(242)]	
    public Byte Byte242;
    [FieldOffset(243)]	
    public Byte Byte243;
    [FieldOffset(244)]	
    public Byte Byte244;
    [FieldOffset(245)]	
    public Byte Byte245;
    [FieldOffset(246)]	
    public Byte Byte246;
    [FieldOffset(247)]	
    public Byte Byte247;
    [FieldOffset(248)]	
    public Byte Byte248;
    [FieldOffset(249)]	
    public Byte Byte249;
    [FieldOffset(250)]	
    public Byte Byte250;
    [FieldOffset(251)]	
    public Byte Byte251;
    [FieldOffset(252)]	
    public Byte Byte252;
    [FieldOffset(253)]	
    public Byte Byte253;
    [FieldOffset(254)]	
    public Byte Byte254;
    [FieldOffset(255)]	
    public Byte Byte255;
    [FieldOffset(256)]	
    public Byte Byte256;
    [FieldOffset(257)]	
    public Byte Byte257;
    [FieldOffset(258)]	
    public Byte Byte258;
    [FieldOffset(259)]	
    public Byte Byte259;
    [FieldOffset(260)]	
    public Byte Byte260;
    [FieldOffset(261)]	
    public Byte Byte261;
    [FieldOffset(262)]	
    public Byte Byte262;
    [FieldOffset(263)]	
    public Byte Byte263;
    [FieldOffset(264)]	
    public Byte Byte264;
    [FieldOffset(265)]	
    public Byte Byte265;
    [FieldOffset(266)]	
    public Byte Byte266;
    [FieldOffset(267)]	
    public Byte Byte267;
    [FieldOffset(268)]	
    public Byte Byte268;
    [FieldOffset(269)]	
    public Byte Byte269;
    [FieldOffset(270)]	
    public Byte Byte270;
    [FieldOffset(271)]	
    public Byte Byte271;
    [FieldOffset(272)]	
    public Byte Byte272;
    [FieldOffset(273)]	
    public Byte Byte273;
    [FieldOffset(274)]	
    public Byte Byte274;
    [FieldOffset(275)]	
    public Byte Byte275;
    [FieldOffset(276)]	
    public Byte Byte276;
    [FieldOffset(277)]	
    public Byte Byte277;
    [FieldOffset(278)]	
    public Byte Byte278;
    [FieldOffset(279)]	
    public Byte Byte279;
    /// <summary>
    /// From Byte280 onward the overlay covers the three unsigned counters, usMasterLV and the six
    /// flags; Byte294 and bAct1, for instance, share one byte.
    /// </summary>
    [FieldOffset(280)]	
    public Byte Byte280;
    [FieldOffset(281)]	
    public Byte Byte281;
    [FieldOffset(282)]	
    public Byte Byte282;
    [FieldOffset(283)]	
    public Byte Byte283;
    [FieldOffset(284)]	
    public Byte Byte284;
    [FieldOffset(285)]	
    public Byte Byte285;
    [FieldOffset(286)]	
    public Byte Byte286;
    [FieldOffset(287)]	
    public Byte Byte287;
    [FieldOffset(288)]	
    public Byte Byte288;
    [FieldOffset(289)]	
    public Byte Byte289;
    [FieldOffset(290)]	
    public Byte Byte290;
    [FieldOffset(291)]	
    public Byte Byte291;
    [FieldOffset(292)]	
    public Byte Byte292;
    [FieldOffset(293)]	
    public Byte Byte293;
    [FieldOffset(294)]	
    public Byte Byte294;
    [FieldOffset(295)]	
    public Byte Byte295;
    [FieldOffset(296)]	
    public Byte Byte296;
    [FieldOffset(297)]	
    public Byte Byte297;
    [FieldOffset(298)]	
    public Byte Byte298;
    /// <summary>
    /// No overlay byte lies beyond offset 299, so SetByte and GetBytes each cover exactly the 300
    /// bytes that BYTESIZE reports.
    /// </summary>
    [FieldOffset(299)]	
    public Byte Byte299;

    /// <summary>
    /// Returns the BYTESIZE constant of 300 instead of measuring the layout, so callers that size a
    /// buffer from it get exactly the length that SetByte reads and GetBytes returns.
    /// </summary>
    public int GetSize()
    {
        return BYTESIZE;
    }

    /// <summary>
    /// Fills the whole record from a raw array by writing each overlay byte in turn, which also
    /// sets every typed field. The array must hold at least 300 bytes: a null array throws
    /// NullReferenceException, and a shorter one throws IndexOutOfRangeException part way through.
    /// With 100 bytes, Byte0 to Byte99 are written before bDt[100] fails. Bytes past index 299 are
    /// ignored. Called through a StructGInterFace reference, the writes go to that boxed copy.
    /// </summary>
    public void SetByte(byte[] bDt)
    {
        // Each write changes the typed field that covers that offset as well. After the first
        // eight assignments, i64RoomID holds whatever bytes 0 to 7 of the array encode, in the
        // platform's byte order.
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
        // From index 64 through 163 the copied bytes land directly in acMasterName_0 to
        // acMasterName_99, so the master name is taken as raw bytes with no decoding.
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
        // Indexes 164 to 179 fill the five member bytes, ucMasterSex, both bytes of sMasterArea,
        // ucMemberNum and the seven settings bytes.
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
        Byte176 = bDt[176]; 
        Byte177 = bDt[177]; 
        Byte178 = bDt[178]; 
        Byte179 = bDt[179]; 
        // Indexes 180 to 279 become the desk name bytes acDeskName_0 to acDeskName_99.
        Byte180 = bDt[180]; 
        Byte181 = bDt[181]; 
        Byte182 = bDt[182]; 
        Byte183 = bDt[183]; 
        Byte184 = bDt[184]; 
        Byte185 = bDt[185]; 
        Byte186 = bDt[186]; 
        Byte187 = bDt[187]; 
        Byte188 = bDt[188]; 
        Byte189 = bDt[189]; 
        Byte190 = bDt[190]; 
        Byte191 = bDt[191]; 
        Byte192 = bDt[192]; 
        Byte193 = bDt[193]; 
        Byte194 = bDt[194]; 
        Byte195 = bDt[195]; 
        Byte196 = bDt[196]; 
        Byte197 = bDt[197]; 
        Byte198 = bDt[198]; 
        Byte199 = bDt[199]; 
        Byte200 = bDt[200]; 
        Byte201 = bDt[201]; 
        Byte202 = bDt[202]; 
        Byte203 = bDt[203]; 
        Byte204 = bDt[204]; 
        Byte205 = bDt[205]; 
        Byte206 = bDt[206]; 
        Byte207 = bDt[207]; 
        Byte208 = bDt[208]; 
        Byte209 = bDt[209]; 
        Byte210 = bDt[210]; 
        Byte211 = bDt[211]; 
        Byte212 = bDt[212]; 
        Byte213 = bDt[213]; 
        Byte214 = bDt[214]; 
        Byte215 = bDt[215]; 
        Byte216 = bDt[216]; 
        Byte217 = bDt[217]; 
        Byte218 = bDt[218]; 
        Byte219 = bDt[219]; 
        Byte220 = bDt[220]; 
        Byte221 = bDt[221]; 
        Byte222 = bDt[222]; 
        Byte223 = bDt[223]; 
        Byte224 = bDt[224]; 
        Byte225 = bDt[225]; 
        Byte226 = bDt[226]; 
        Byte227 = bDt[227]; 
        Byte228 = bDt[228]; 
        Byte229 = bDt[229]; 
        Byte230 = bDt[230]; 
        Byte231 = bDt[231]; 
        Byte232 = bDt[232]; 
        Byte233 = bDt[233]; 
        Byte234 = bDt[234]; 
        Byte235 = bDt[235]; 
        Byte236 = bDt[236]; 
        Byte237 = bDt[237]; 
        Byte238 = bDt[238]; 
        Byte239 = bDt[239]; 
        Byte240 = bDt[240]; 
        Byte241 = bDt[241]; 
        Byte242 = bDt[242]; 
        Byte243 = bDt[243]; 
        Byte244 = bDt[244]; 
        Byte245 = bDt[245]; 
        Byte246 = bDt[246]; 
        Byte247 = bDt[247]; 
        Byte248 = bDt[248]; 
        Byte249 = bDt[249]; 
        Byte250 = bDt[250]; 
        Byte251 = bDt[251]; 
        Byte252 = bDt[252]; 
        Byte253 = bDt[253]; 
        Byte254 = bDt[254]; 
        Byte255 = bDt[255]; 
        Byte256 = bDt[256]; 
        Byte257 = bDt[257]; 
        Byte258 = bDt[258]; 
        Byte259 = bDt[259]; 
        Byte260 = bDt[260]; 
        Byte261 = bDt[261]; 
        Byte262 = bDt[262]; 
        Byte263 = bDt[263]; 
        Byte264 = bDt[264]; 
        Byte265 = bDt[265]; 
        Byte266 = bDt[266]; 
        Byte267 = bDt[267]; 
        Byte268 = bDt[268]; 
        Byte269 = bDt[269]; 
        Byte270 = bDt[270]; 
        Byte271 = bDt[271]; 
        Byte272 = bDt[272]; 
        Byte273 = bDt[273]; 
        Byte274 = bDt[274]; 
        Byte275 = bDt[275]; 
        Byte276 = bDt[276]; 
        Byte277 = bDt[277]; 
        Byte278 = bDt[278]; 
        Byte279 = bDt[279]; 
        // Indexes 280 to 293 fill the three counters and usMasterLV, each read in the platform's
        // byte order.
        Byte280 = bDt[280]; 
        Byte281 = bDt[281]; 
        Byte282 = bDt[282]; 
        Byte283 = bDt[283]; 
        Byte284 = bDt[284]; 
        Byte285 = bDt[285]; 
        Byte286 = bDt[286]; 
        Byte287 = bDt[287]; 
        Byte288 = bDt[288]; 
        Byte289 = bDt[289]; 
        Byte290 = bDt[290]; 
        Byte291 = bDt[291]; 
        Byte292 = bDt[292]; 
        Byte293 = bDt[293]; 
        // The last six bytes go straight into the flag fields, so a nonzero byte in the array
        // becomes a flag with that same byte value.
        Byte294 = bDt[294]; 
        Byte295 = bDt[295]; 
        Byte296 = bDt[296]; 
        Byte297 = bDt[297]; 
        Byte298 = bDt[298]; 
        // Index 299 is the highest index read, which sets the minimum array length of 300.
        Byte299 = bDt[299]; 
    }

    /// <summary>
    /// Builds a new 300-element array each call, with element N taken from ByteN, so it reproduces
    /// the record exactly as SetByte would lay it back in. The elements are byte values, so later
    /// changes to the returned array do not touch the struct, and the reverse holds too.
    /// </summary>
    public byte[] GetBytes()
    {
        // The initializer order is also the wire order, so element 0 is the lowest-address byte of
        // i64RoomID and element 299 is bShowDanceRecord.
        return new byte[]
        {
            Byte0,Byte1,Byte2,Byte3,Byte4,Byte5,Byte6,Byte7,Byte8,Byte9,Byte10,Byte11,Byte12,Byte13,Byte14,Byte15,Byte16,Byte17,Byte18,Byte19,Byte20,Byte21,Byte22,Byte23,Byte24,Byte25,Byte26,Byte27,Byte28,Byte29,Byte30,Byte31,Byte32,Byte33,Byte34,Byte35,Byte36,Byte37,Byte38,Byte39,Byte40,Byte41,Byte42,Byte43,Byte44,Byte45,Byte46,Byte47,Byte48,Byte49,Byte50,Byte51,Byte52,Byte53,Byte54,Byte55,Byte56,Byte57,Byte58,Byte59,Byte60,Byte61,Byte62,Byte63,Byte64,Byte65,Byte66,Byte67,Byte68,Byte69,Byte70,Byte71,Byte72,Byte73,Byte74,Byte75,Byte76,Byte77,Byte78,Byte79,Byte80,Byte81,Byte82,Byte83,Byte84,Byte85,Byte86,Byte87,Byte88,Byte89,Byte90,Byte91,Byte92,Byte93,Byte94,Byte95,Byte96,Byte97,Byte98,Byte99,Byte100,Byte101,Byte102,Byte103,Byte104,Byte105,Byte106,Byte107,Byte108,Byte109,Byte110,Byte111,Byte112,Byte113,Byte114,Byte115,Byte116,Byte117,Byte118,Byte119,Byte120,Byte121,Byte122,Byte123,Byte124,Byte125,Byte126,Byte127,Byte128,Byte129,Byte130,Byte131,Byte132,Byte133,Byte134,Byte135,Byte136,Byte137,Byte138,Byte139,Byte140,Byte141,Byte142,Byte143,Byte144,Byte145,Byte146,Byte147,Byte148,Byte149,Byte150,Byte151,Byte152,Byte153,Byte154,Byte155,Byte156,Byte157,Byte158,Byte159,Byte160,Byte161,Byte162,Byte163,Byte164,Byte165,Byte166,Byte167,Byte168,Byte169,Byte170,Byte171,Byte172,Byte173,Byte174,Byte175,Byte176,Byte177,Byte178,Byte179,Byte180,Byte181,Byte182,Byte183,Byte184,Byte185,Byte186,Byte187,Byte188,Byte189,Byte190,Byte191,Byte192,Byte193,Byte194,Byte195,Byte196,Byte197,Byte198,Byte199,Byte200,Byte201,Byte202,Byte203,Byte204,Byte205,Byte206,Byte207,Byte208,Byte209,Byte210,Byte211,Byte212,Byte213,Byte214,Byte215,Byte216,Byte217,Byte218,Byte219,Byte220,Byte221,Byte222,Byte223,Byte224,Byte225,Byte226,Byte227,Byte228,Byte229,Byte230,Byte231,Byte232,Byte233,Byte234,Byte235,Byte236,Byte237,Byte238,Byte239,Byte240,Byte241,Byte242,Byte243,Byte244,Byte245,Byte246,Byte247,Byte248,Byte249,Byte250,Byte251,Byte252,Byte253,Byte254,Byte255,Byte256,Byte257,Byte258,Byte259,Byte260,Byte261,Byte262,Byte263,Byte264,Byte265,Byte266,Byte267,Byte268,Byte269,Byte270,Byte271,Byte272,Byte273,Byte274,Byte275,Byte276,Byte277,Byte278,Byte279,Byte280,Byte281,Byte282,Byte283,Byte284,Byte285,Byte286,Byte287,Byte288,Byte289,Byte290,Byte291,Byte292,Byte293,Byte294,Byte295,Byte296,Byte297,Byte298,Byte299
        };
    }



    /// <summary>
    /// Copies the typed view into a new tagAvaVipDeskListData and returns it as an object. The two
    /// name blocks pass through GetName and GetDeskName, while every other field is assigned
    /// directly. The overlay bytes are not read here; they matter only because they share storage
    /// with the fields being copied.
    /// </summary>
    public System.Object GetValue()
    {
        // The indexed writes below assume this constructor already provides i64MemberFBIdx and
        // ucMemberSex with at least five slots each; a missing array throws NullReferenceException
        // and a shorter one throws IndexOutOfRangeException.
        tagAvaVipDeskListData p = new tagAvaVipDeskListData();
        p.i64RoomID = i64RoomID;
        p.i64MasterDBIdx = i64MasterDBIdx;
        p.i64MasterFbIdx = i64MasterFbIdx;
        p.ucMasterSex = ucMasterSex;
        // Member index N in the object comes from i64FbIdxN here, so slot order is kept: the field
        // at offset 24 becomes element 0 and the field at offset 56 becomes element 4.
        p.i64MemberFBIdx[0] = i64FbIdx0;
        p.i64MemberFBIdx[1] = i64FbIdx1;
        p.i64MemberFBIdx[2] = i64FbIdx2;
        p.i64MemberFBIdx[3] = i64FbIdx3;
        p.i64MemberFBIdx[4] = i64FbIdx4;
        // Uses the same index pairing as the member indexes above, so ucMemberSexN and i64FbIdxN
        // stay together in slot N of the two arrays.
        p.ucMemberSex[0] = ucMemberSex0;
        p.ucMemberSex[1] = ucMemberSex1;
        p.ucMemberSex[2] = ucMemberSex2;
        p.ucMemberSex[3] = ucMemberSex3;
        p.ucMemberSex[4] = ucMemberSex4;

        // GetName returns a fresh 100-byte array, so the object receives its own copy of the name
        // bytes rather than a view into this struct.
        p.acMasterName = GetName();
        // The count and the seven settings bytes are copied as is, with no check against the
        // number of filled member slots.
        p.ucMemberNum = ucMemberNum;
        p.sMasterArea = sMasterArea;
        p.ucServerNO = ucServerNO;
        p.ucGameType = ucGameType;
        p.ucDanceKind = ucDanceKind;
        p.ucDanceLV = ucDanceLV;
        p.ucLimitSex = ucLimitSex;
        p.ucBGStyle = ucBGStyle;
        p.ucPlayerStyle = ucPlayerStyle;

        // The desk name is also handed over as a newly built 100-byte array, built the same way as
        // the master name.
        p.acDeskName = GetDeskName();
        // The counters, usMasterLV and the six flags are copied field for field, so a raw flag
        // byte other than 0 or 1 reaches the object unchanged.
        p.uiTodayDance = uiTodayDance;
        p.uiAllDanceNum = uiAllDanceNum;
        p.uiDanceScore = uiDanceScore;
        p.usMasterLV = usMasterLV;
        p.bAct1 = bAct1;
        p.bAct2 = bAct2;
        p.bAct3 = bAct3;
        p.bAct4 = bAct4;
        p.bFriendDesk = bFriendDesk;
        p.bShowDanceRecord = bShowDanceRecord;

        // Returned as System.Object, so the caller must cast it back to tagAvaVipDeskListData; if
        // that type is a struct, it is boxed at this point.
        return p;
    }

    /// <summary>
    /// The reverse of GetValue: unpacks a tagAvaVipDeskListData into the typed fields, which also
    /// rewrites the matching overlay bytes, so GetBytes afterwards yields the 300-byte form.
    /// Scalars are copied first, then the member arrays, and the two names are copied last.
    /// </summary>
    public void SetValue(System.Object value)
    {
        // A value of any other type throws InvalidCastException here, and null ends in
        // NullReferenceException, either at this unboxing or at the first member access below. In
        // both cases nothing has been written yet.
        tagAvaVipDeskListData p = (tagAvaVipDeskListData)value;
        // The three 8-byte identifiers and ucMasterSex are taken over first and unchanged.
        i64RoomID = (p.i64RoomID);
        i64MasterDBIdx = (p.i64MasterDBIdx);
        i64MasterFbIdx = (p.i64MasterFbIdx);
        ucMasterSex = (p.ucMasterSex);

        // Only indexes 0 to 4 are read, so extra array entries are ignored. A shorter or missing
        // array throws here, after the fields above have already been overwritten.
        i64FbIdx0 = (p.i64MemberFBIdx[0]);
        i64FbIdx1 = (p.i64MemberFBIdx[1]);
        i64FbIdx2 = (p.i64MemberFBIdx[2]);
        i64FbIdx3 = (p.i64MemberFBIdx[3]);
        i64FbIdx4 = (p.i64MemberFBIdx[4]);

        // Member bytes come from the same indexes 0 to 4, with the same length requirement and the
        // same partial-write behaviour as the member indexes above.
        ucMemberSex0 = (p.ucMemberSex[0]);
        ucMemberSex1 = (p.ucMemberSex[1]);
        ucMemberSex2 = (p.ucMemberSex[2]);
        ucMemberSex3 = (p.ucMemberSex[3]);
        ucMemberSex4 = (p.ucMemberSex[4]);

        // The remaining scalars are plain assignments that cannot fail once p is valid, since each
        // source member already has the type of its target field.
        ucMemberNum = p.ucMemberNum;
        sMasterArea = p.sMasterArea;
        ucServerNO = p.ucServerNO;
        ucGameType = p.ucGameType;
        ucDanceKind = p.ucDanceKind;
        ucDanceLV = p.ucDanceLV;
        ucLimitSex = p.ucLimitSex;
        ucBGStyle = p.ucBGStyle;
        ucPlayerStyle = p.ucPlayerStyle;

        // The counters, level and flags are copied as given, so whatever bool values the object
        // holds end up in bytes 294 to 299.
        uiTodayDance = p.uiTodayDance;
        uiAllDanceNum = p.uiAllDanceNum;
        uiDanceScore = p.uiDanceScore;
        usMasterLV = p.usMasterLV;
        bAct1 = p.bAct1;
        bAct2= p.bAct2;
        bAct3=p.bAct3;
        bAct4=p.bAct4;
        bFriendDesk=p.bFriendDesk;
        bShowDanceRecord=p.bShowDanceRecord;

        // The names come last, so a short name array leaves every other field already updated. For
        // example, a 20-byte acMasterName sets acMasterName_0 to acMasterName_19, then throws, and
        // the desk name is left unchanged.
        SetName(p.acMasterName);
        // The desk name also needs at least 100 bytes; any bytes past index 99 are dropped without
        // notice.
        SetDeskName(p.acDeskName);
    }

    /// <summary>
    /// Gathers acMasterName_0 to acMasterName_99 into a new 100-byte array in index order, which is
    /// the same sequence as bytes 64 to 163 of GetBytes.
    /// </summary>
    private byte[] GetName()
    {
        // A new array is built on every call, so the array handed to tagAvaVipDeskListData never
        // aliases this struct's storage.
        return new byte[]
        {
            acMasterName_0,acMasterName_1,acMasterName_2,acMasterName_3,acMasterName_4,acMasterName_5,acMasterName_6,acMasterName_7,acMasterName_8,acMasterName_9,acMasterName_10,acMasterName_11,acMasterName_12,acMasterName_13,acMasterName_14,acMasterName_15,acMasterName_16,acMasterName_17,acMasterName_18,acMasterName_19,acMasterName_20,acMasterName_21,acMasterName_22,acMasterName_23,acMasterName_24,acMasterName_25,acMasterName_26,acMasterName_27,acMasterName_28,acMasterName_29,acMasterName_30,acMasterName_31,acMasterName_32,acMasterName_33,acMasterName_34,acMasterName_35,acMasterName_36,acMasterName_37,acMasterName_38,acMasterName_39,acMasterName_40,acMasterName_41,acMasterName_42,acMasterName_43,acMasterName_44,acMasterName_45,acMasterName_46,acMasterName_47,acMasterName_48,acMasterName_49,acMasterName_50,acMasterName_51,acMasterName_52,acMasterName_53,acMasterName_54,acMasterName_55,acMasterName_56,acMasterName_57,acMasterName_58,acMasterName_59,acMasterName_60,acMasterName_61,acMasterName_62,acMasterName_63,acMasterName_64,acMasterName_65,acMasterName_66,acMasterName_67,acMasterName_68,acMasterName_69,acMasterName_70,acMasterName_71,acMasterName_72,acMasterName_73,acMasterName_74,acMasterName_75,acMasterName_76,acMasterName_77,acMasterName_78,acMasterName_79,acMasterName_80,acMasterName_81,acMasterName_82,acMasterName_83,acMasterName_84,acMasterName_85,acMasterName_86,acMasterName_87,acMasterName_88,acMasterName_89,acMasterName_90,acMasterName_91,acMasterName_92,acMasterName_93,acMasterName_94,acMasterName_95,acMasterName_96,acMasterName_97,acMasterName_98,acMasterName_99
        };
    }

    /// <summary>
    /// Scatters the first 100 bytes of bDt into the master name fields, which also rewrites overlay
    /// bytes 64 to 163. A null array throws NullReferenceException. A shorter array throws
    /// IndexOutOfRangeException after writing the indexes it does hold, and bytes past 99 are
    /// ignored.
    /// </summary>
    private void SetName(byte[] bDt)
    {
        // Index N goes to acMasterName_N, at offset 64 + N, so name byte 0 ends up as Byte64.
        acMasterName_0  = bDt[0];
        acMasterName_1  = bDt[1];
        acMasterName_2  = bDt[2];
        acMasterName_3  = bDt[3];
        acMasterName_4  = bDt[4];
        acMasterName_5  = bDt[5];
        acMasterName_6  = bDt[6];
        acMasterName_7  = bDt[7];
        acMasterName_8  = bDt[8];
        acMasterName_9  = bDt[9];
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
        // Index 99 is the highest one read, which sets the minimum length of 100 for bDt.
        acMasterName_99 = bDt[99];
    }

    /// <summary>
    /// Gathers acDeskName_0 to acDeskName_99 into a new 100-byte array, matching bytes 180 to 279
    /// of GetBytes.
    /// </summary>
    private byte[] GetDeskName()
    {
        return new byte[]
        {
            acDeskName_0,acDeskName_1,acDeskName_2,acDeskName_3,acDeskName_4,acDeskName_5,acDeskName_6,acDeskName_7,acDeskName_8,acDeskName_9,acDeskName_10,acDeskName_11,acDeskName_12,acDeskName_13,acDeskName_14,acDeskName_15,acDeskName_16,acDeskName_17,acDeskName_18,acDeskName_19,acDeskName_20,acDeskName_21,acDeskName_22,acDeskName_23,acDeskName_24,acDeskName_25,acDeskName_26,acDeskName_27,acDeskName_28,acDeskName_29,acDeskName_30,acDeskName_31,acDeskName_32,acDeskName_33,acDeskName_34,acDeskName_35,acDeskName_36,acDeskName_37,acDeskName_38,acDeskName_39,acDeskName_40,acDeskName_41,acDeskName_42,acDeskName_43,acDeskName_44,acDeskName_45,acDeskName_46,acDeskName_47,acDeskName_48,acDeskName_49,acDeskName_50,acDeskName_51,acDeskName_52,acDeskName_53,acDeskName_54,acDeskName_55,acDeskName_56,acDeskName_57,acDeskName_58,acDeskName_59,acDeskName_60,acDeskName_61,acDeskName_62,acDeskName_63,acDeskName_64,acDeskName_65,acDeskName_66,acDeskName_67,acDeskName_68,acDeskName_69,acDeskName_70,acDeskName_71,acDeskName_72,acDeskName_73,acDeskName_74,acDeskName_75,acDeskName_76,acDeskName_77,acDeskName_78,acDeskName_79,acDeskName_80,acDeskName_81,acDeskName_82,acDeskName_83,acDeskName_84,acDeskName_85,acDeskName_86,acDeskName_87,acDeskName_88,acDeskName_89,acDeskName_90,acDeskName_91,acDeskName_92,acDeskName_93,acDeskName_94,acDeskName_95,acDeskName_96,acDeskName_97,acDeskName_98,acDeskName_99    };
    }

    /// <summary>
    /// Scatters the first 100 bytes of bDt into the desk name fields, which also rewrites overlay
    /// bytes 180 to 279. A short array fails part way through, just as in SetName, and a null array
    /// throws NullReferenceException.
    /// </summary>
    private void SetDeskName(byte[] bDt)
    {
        // Index N goes to acDeskName_N, at offset 180 + N, so desk name byte 0 becomes Byte180.
        acDeskName_0 = bDt[0];
        acDeskName_1 = bDt[1];
        acDeskName_2 = bDt[2];
        acDeskName_3 = bDt[3];
        acDeskName_4 = bDt[4];
        acDeskName_5 = bDt[5];
        acDeskName_6 = bDt[6];
        acDeskName_7 = bDt[7];
        acDeskName_8 = bDt[8];
        acDeskName_9 = bDt[9];
        acDeskName_10 = bDt[10];
        acDeskName_11 = bDt[11];
        acDeskName_12 = bDt[12];
        acDeskName_13 = bDt[13];
        acDeskName_14 = bDt[14];
        acDeskName_15 = bDt[15];
        acDeskName_16 = bDt[16];
        acDeskName_17 = bDt[17];
        acDeskName_18 = bDt[18];
        acDeskName_19 = bDt[19];
        acDeskName_20 = bDt[20];
        acDeskName_21 = bDt[21];
        acDeskName_22 = bDt[22];
        acDeskName_23 = bDt[23];
        acDeskName_24 = bDt[24];
        acDeskName_25 = bDt[25];
        acDeskName_26 = bDt[26];
        acDeskName_27 = bDt[27];
        acDeskName_28 = bDt[28];
        acDeskName_29 = bDt[29];
        acDeskName_30 = bDt[30];
        acDeskName_31 = bDt[31];
        acDeskName_32 = bDt[32];
        acDeskName_33 = bDt[33];
        acDeskName_34 = bDt[34];
        acDeskName_35 = bDt[35];
        acDeskName_36 = bDt[36];
        acDeskName_37 = bDt[37];
        acDeskName_38 = bDt[38];
        acDeskName_39 = bDt[39];
        acDeskName_40 = bDt[40];
        acDeskName_41 = bDt[41];
        acDeskName_42 = bDt[42];
        acDeskName_43 = bDt[43];
        acDeskName_44 = bDt[44];
        acDeskName_45 = bDt[45];
        acDeskName_46 = bDt[46];
        acDeskName_47 = bDt[47];
        acDeskName_48 = bDt[48];
        acDeskName_49 = bDt[49];
        acDeskName_50 = bDt[50];
        acDeskName_51 = bDt[51];
        acDeskName_52 = bDt[52];
        acDeskName_53 = bDt[53];
        acDeskName_54 = bDt[54];
        acDeskName_55 = bDt[55];
        acDeskName_56 = bDt[56];
        acDeskName_57 = bDt[57];
        acDeskName_58 = bDt[58];
        acDeskName_59 = bDt[59];
        acDeskName_60 = bDt[60];
        acDeskName_61 = bDt[61];
        acDeskName_62 = bDt[62];
        acDeskName_63 = bDt[63];
        acDeskName_64 = bDt[64];
        acDeskName_65 = bDt[65];
        acDeskName_66 = bDt[66];
        acDeskName_67 = bDt[67];
        acDeskName_68 = bDt[68];
        acDeskName_69 = bDt[69];
        acDeskName_70 = bDt[70];
        acDeskName_71 = bDt[71];
        acDeskName_72 = bDt[72];
        acDeskName_73 = bDt[73];
        acDeskName_74 = bDt[74];
        acDeskName_75 = bDt[75];
        acDeskName_76 = bDt[76];
        acDeskName_77 = bDt[77];
        acDeskName_78 = bDt[78];
        acDeskName_79 = bDt[79];
        acDeskName_80 = bDt[80];
        acDeskName_81 = bDt[81];
        acDeskName_82 = bDt[82];
        acDeskName_83 = bDt[83];
        acDeskName_84 = bDt[84];
        acDeskName_85 = bDt[85];
        acDeskName_86 = bDt[86];
        acDeskName_87 = bDt[87];
        acDeskName_88 = bDt[88];
        acDeskName_89 = bDt[89];
        acDeskName_90 = bDt[90];
        acDeskName_91 = bDt[91];
        acDeskName_92 = bDt[92];
        acDeskName_93 = bDt[93];
        acDeskName_94 = bDt[94];
        acDeskName_95 = bDt[95];
        acDeskName_96 = bDt[96];
        acDeskName_97 = bDt[97];
        acDeskName_98 = bDt[98];
        // Index 99 is the last one read; for example, a 150-byte array leaves indexes 100 to 149
        // unused.
        acDeskName_99 = bDt[99];
    }

    /// <summary>
    /// Returns a new instance with every field at its default value. Nothing from this instance
    /// carries over, so a caller fills the result through SetByte or SetValue. Because it is
    /// returned as a StructGInterFace, the struct is boxed, and later SetByte or SetValue calls
    /// through that reference change that same box.
    /// </summary>
    public StructGInterFace Clone()
    {
        // A parameterless struct constructor zeroes all 300 bytes, so every typed field starts at
        // 0, false, or an all-zero name block.
        return new tagVIP_DESK_LIST_DATA_BYTE();
    }

}
