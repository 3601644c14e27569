/*
 * Converts a fish record to and from a fixed 44-byte image by placing named fields and single-byte
 * fields over the same memory at explicit offsets. Data comes in as a tagAQUARIUM_FISH_DATA,
 * through the constructor or SetValue, or as raw bytes through SetByte. Because both sets of
 * fields share storage, GetBytes returns the bytes of whatever was last written, and GetValue
 * returns the record decoded from them. The overlay does all the packing, so the methods only copy
 * fields.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
public struct AQUARIUM_FISH_DATA_BYTE : StructGInterFace
{
    /// <summary>
    /// Equals the span of Byte0 to Byte43, offsets 0 through 43. GetSize reports it, and GetBytes
    /// returns an array of this length.
    /// </summary>
    const int BYTESIZE = 44;

    #region - MemBer - 

	/// <summary>
	/// The seven uints take four bytes each, with no padding, filling offsets 0 to 27. A multi-byte
	/// field is read from its bytes in the machine's byte order. On a little-endian machine, uiCost
	/// = 0x01020304 shows as Byte4 = 0x04 and Byte7 = 0x01.
	/// </summary>
	[FieldOffset(0)]
    public uint uiActTimeInterval;
	[FieldOffset(4)]
    public uint uiCost;
	[FieldOffset(8)]
    public uint uiFishKind;
	[FieldOffset(12)]
    public uint uiFishID;
	[FieldOffset(16)]
    public uint uiHostTreasure;
	[FieldOffset(20)]
    public uint uiVisitorTreasure;
	[FieldOffset(24)]
    public uint uiRemnantBreedTime;
	/// <summary>
	/// The five ushorts fill offsets 28 to 37, two bytes each, straight after the last uint at 24
	/// to 27.
	/// </summary>
	[FieldOffset(28)]
    public ushort usRemnantGrowTime;
	[FieldOffset(30)]
    public ushort usLastHP;
	[FieldOffset(32)]
    public ushort usMaxHP;
	[FieldOffset(34)]
    public ushort usHostShellMoney;
	[FieldOffset(36)]
    public ushort usHostExperience;
	/// <summary>
	/// The four byte fields take offsets 38 to 41, and the bool at 42 takes one byte. That leaves
	/// offset 43 covered only by Byte43.
	/// </summary>
	[FieldOffset(38)]
    public byte ucDeltaHP;
	[FieldOffset(39)]
    public byte ucFishLevel;
	[FieldOffset(40)]
    public byte ucFishPeriod_ucOnSale;
	[FieldOffset(41)]
    public byte ucBreedNumber_ucSaleState;
	[FieldOffset(42)]
    public bool bPosition_bCoinType;
	
	#endregion

	#region 所有字节

	/// <summary>
	/// Byte0 to Byte43 alias the named fields above, one to one by offset. SetByte and GetBytes go
	/// only through these, so the byte image and the named fields are the same storage.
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


	#endregion
	
	 /// <summary>
	 /// Zeroing all 44 bytes first gives every field a definite value. It also leaves byte 43,
	 /// which no named field covers, at 0 in GetBytes.
	 /// </summary>
	 public AQUARIUM_FISH_DATA_BYTE(tagAQUARIUM_FISH_DATA value)
    { 
		Byte0=Byte1=Byte2=Byte3=Byte4=Byte5=Byte6=Byte7=Byte8=Byte9=Byte10=Byte11=Byte12=Byte13=Byte14=Byte15
		=Byte16=Byte17=Byte18=Byte19=Byte20=Byte21=Byte22=Byte23=Byte24=Byte25=Byte26=Byte27=Byte28=Byte29
		=Byte30=Byte31=Byte32=Byte33=Byte34=Byte35=Byte36=Byte37=Byte38=Byte39=Byte40=Byte41=Byte42=Byte43
		= 0;
		 
		// Each copy overwrites only the bytes at that field's offsets, so the order of these
		// assignments does not change the result.
		this.uiActTimeInterval = value.uiActTimeInterval;

		this.uiCost = value.uiCost;

		this.uiFishKind = value.uiFishKind;

		this.uiFishID = value.uiFishID;

		this.uiHostTreasure = value.uiHostTreasure;

		this.uiVisitorTreasure = value.uiVisitorTreasure;

		this.uiRemnantBreedTime = value.uiRemnantBreedTime;

		this.usRemnantGrowTime = value.usRemnantGrowTime;

		this.usLastHP = value.usLastHP;

		this.usMaxHP = value.usMaxHP;

		this.usHostShellMoney = value.usHostShellMoney;

		this.usHostExperience = value.usHostExperience;

		this.ucDeltaHP = value.ucDeltaHP;

		this.ucFishLevel = value.ucFishLevel;

		this.ucFishPeriod_ucOnSale = value.ucFishPeriod_ucOnSale;

		this.ucBreedNumber_ucSaleState = value.ucBreedNumber_ucSaleState;

		this.bPosition_bCoinType = value.bPosition_bCoinType;

		
    }

    public int GetSize()
    {
        return BYTESIZE;
    }

    /// <summary>
    /// Reads bDt[0] to bDt[43] into the overlay, which also sets every named field. If bDt has
    /// fewer than 44 elements, an IndexOutOfRangeException is thrown after the earlier bytes are
    /// already written. Elements past index 43 are ignored.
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
    }

    /// <summary>
    /// Builds a new 44-element array on each call, in offset order, so changing the array does not
    /// change this struct.
    /// </summary>
    public byte[] GetBytes()
    {
        return new byte[]{ Byte0, Byte1, Byte2, Byte3, Byte4, Byte5, Byte6, Byte7, Byte8, Byte9, Byte10, Byte11, Byte12, Byte13, Byte14, Byte15, Byte16, Byte17, Byte18, Byte19, Byte20, Byte21, Byte22, Byte23, Byte24, Byte25, Byte26, Byte27, Byte28, Byte29, Byte30, Byte31, Byte32, Byte33, Byte34, Byte35, Byte36, Byte37, Byte38, Byte39, Byte40, Byte41, Byte42, Byte43 };
    }

    /// <summary>
    /// Copies the named fields into a new record, so after SetByte this decodes the raw bytes. The
    /// result is returned as object for the caller to cast back.
    /// </summary>
    public object GetValue()
    {
        tagAQUARIUM_FISH_DATA value = new tagAQUARIUM_FISH_DATA();
		
        value.uiActTimeInterval = uiActTimeInterval;

        value.uiCost = uiCost;

        value.uiFishKind = uiFishKind;

        value.uiFishID = uiFishID;

        value.uiHostTreasure = uiHostTreasure;

        value.uiVisitorTreasure = uiVisitorTreasure;

        value.uiRemnantBreedTime = uiRemnantBreedTime;

        value.usRemnantGrowTime = usRemnantGrowTime;

        value.usLastHP = usLastHP;

        value.usMaxHP = usMaxHP;

        value.usHostShellMoney = usHostShellMoney;

        value.usHostExperience = usHostExperience;

        value.ucDeltaHP = ucDeltaHP;

        value.ucFishLevel = ucFishLevel;

        value.ucFishPeriod_ucOnSale = ucFishPeriod_ucOnSale;

        value.ucBreedNumber_ucSaleState = ucBreedNumber_ucSaleState;

        value.bPosition_bCoinType = bPosition_bCoinType;

		return value;
		
    }

    public void SetValue(object value)
    {
        // value must be a tagAQUARIUM_FISH_DATA or the cast throws. The copies rewrite the bytes
        // under the named fields but leave byte 43 as it was.
        tagAQUARIUM_FISH_DATA __value = (tagAQUARIUM_FISH_DATA)value;
  		
        uiActTimeInterval = __value.uiActTimeInterval;

        uiCost = __value.uiCost;

        uiFishKind = __value.uiFishKind;

        uiFishID = __value.uiFishID;

        uiHostTreasure = __value.uiHostTreasure;

        uiVisitorTreasure = __value.uiVisitorTreasure;

        uiRemnantBreedTime = __value.uiRemnantBreedTime;

        usRemnantGrowTime = __value.usRemnantGrowTime;

        usLastHP = __value.usLastHP;

        usMaxHP = __value.usMaxHP;

        usHostShellMoney = __value.usHostShellMoney;

        usHostExperience = __value.usHostExperience;

        ucDeltaHP = __value.ucDeltaHP;

        ucFishLevel = __value.ucFishLevel;

        ucFishPeriod_ucOnSale = __value.ucFishPeriod_ucOnSale;

        ucBreedNumber_ucSaleState = __value.ucBreedNumber_ucSaleState;

        bPosition_bCoinType = __value.bPosition_bCoinType;

    }

    public StructGInterFace Clone() {
        AQUARIUM_FISH_DATA_BYTE __clone = new AQUARIUM_FISH_DATA_BYTE();
        return __clone;
    }
}
