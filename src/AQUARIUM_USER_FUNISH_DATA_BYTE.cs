/*
 * Converts a user furnishing record to and from a 16-byte image by overlaying named fields and
 * Byte0 to Byte15. The record's time is wider than the four bytes kept for it, so the constructor
 * and SetValue narrow it to uint, and GetValue widens it back. Bytes enter through SetByte and
 * leave through GetBytes.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
public struct AQUARIUM_USER_FUNISH_DATA_BYTE : StructGInterFace
{
    /// <summary>
    /// Named fields cover offsets 0 to 13, with the bool at 13 taking one byte. Offsets 14 and 15
    /// are reached only through Byte14 and Byte15.
    /// </summary>
    const int BYTESIZE = 16;

    #region - MemBer - 

	/// <summary>
	/// The time takes the four bytes before uiItemID; GetValue widens it to the record's long.
	/// </summary>
	[FieldOffset(0)]
    public uint lTime;
	[FieldOffset(4)]
    public uint uiItemID;
	[FieldOffset(8)]
    public uint uiObjectID;
	[FieldOffset(12)]
    public byte ucType;
	[FieldOffset(13)]
    public bool bIsUsed;
	
	#endregion

	#region 所有字节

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


	#endregion
	
	 public AQUARIUM_USER_FUNISH_DATA_BYTE(tagAQUARIUM_USER_FUNISH_DATA value)
    { 
		Byte0=Byte1=Byte2=Byte3=Byte4=Byte5=Byte6=Byte7=Byte8=Byte9=Byte10=Byte11=Byte12=Byte13=Byte14=Byte15
		= 0;
		 
		// Each assignment then writes the bytes at its own offset; the named fields do not overlap.
		this.bIsUsed = value.bIsUsed;

		// In the default unchecked context, the cast keeps the low 32 bits. A time of 0x100000005
		// is stored as 5.
		this.lTime = (uint)value.lTime;

		this.ucType = value.ucType;

		this.uiItemID = value.uiItemID;

		this.uiObjectID = value.uiObjectID;

		
    }

    public int GetSize()
    {
        return BYTESIZE;
    }

    /// <summary>
    /// bDt needs at least 16 elements or an IndexOutOfRangeException is thrown. Bytes 14 and 15 are
    /// copied although no named field uses them.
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
        return new byte[]{ Byte0, Byte1, Byte2, Byte3, Byte4, Byte5, Byte6, Byte7, Byte8, Byte9, Byte10, Byte11, Byte12, Byte13, Byte14, Byte15 };
    }

    public object GetValue()
    {
        tagAQUARIUM_USER_FUNISH_DATA value = new tagAQUARIUM_USER_FUNISH_DATA();
		
        value.bIsUsed = bIsUsed;

        // Widened from uint, the time read back lies between 0 and 4294967295 and is never
        // negative.
        value.lTime = lTime;

        value.ucType = ucType;

        value.uiItemID = uiItemID;

        value.uiObjectID = uiObjectID;

		return value;
		
    }

    public void SetValue(object value)
    {
        // value must be a tagAQUARIUM_USER_FUNISH_DATA or the cast throws.
        tagAQUARIUM_USER_FUNISH_DATA __value = (tagAQUARIUM_USER_FUNISH_DATA)value;
  		
        bIsUsed = __value.bIsUsed;

        // Narrows the time the same way as the constructor. Bytes 14 and 15 keep their earlier
        // contents.
        lTime = (uint)__value.lTime;

        ucType = __value.ucType;

        uiItemID = __value.uiItemID;

        uiObjectID = __value.uiObjectID;

    }

    public StructGInterFace Clone() {
        AQUARIUM_USER_FUNISH_DATA_BYTE __clone = new AQUARIUM_USER_FUNISH_DATA_BYTE();
        return __clone;
    }
}
