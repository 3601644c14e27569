/*
 * Converts a user treasure record to and from an 8-byte image by overlaying two uints and Byte0 to
 * Byte7. Writing through the constructor, SetValue or SetByte changes the same storage that
 * GetValue and GetBytes read.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
public struct AQUARIUM_USER_TREASURE_DATA_BYTE : StructGInterFace
{
    /// <summary>
    /// The two uints fill offsets 0 to 3 and 4 to 7, so every byte belongs to one of them.
    /// </summary>
    const int BYTESIZE = 8;

    #region - MemBer - 

	[FieldOffset(0)]
    public uint uiTreasureID;
	[FieldOffset(4)]
    public uint uiNumber;
	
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


	#endregion
	
	 /// <summary>
	 /// The zeroing is fully overwritten by the two copies, since they cover all eight bytes.
	 /// </summary>
	 public AQUARIUM_USER_TREASURE_DATA_BYTE(tagAQUARIUM_USER_TREASURE_DATA value)
    { 
		Byte0=Byte1=Byte2=Byte3=Byte4=Byte5=Byte6=Byte7
		= 0;
		 
		this.uiTreasureID = value.uiTreasureID;

		this.uiNumber = value.uiNumber;

		
    }

    public int GetSize()
    {
        return BYTESIZE;
    }

    /// <summary>
    /// bDt needs at least 8 elements or an IndexOutOfRangeException is thrown.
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
    }

    public byte[] GetBytes()
    {
        return new byte[]{ Byte0, Byte1, Byte2, Byte3, Byte4, Byte5, Byte6, Byte7 };
    }

    public object GetValue()
    {
        tagAQUARIUM_USER_TREASURE_DATA value = new tagAQUARIUM_USER_TREASURE_DATA();
		
        value.uiTreasureID = uiTreasureID;

        value.uiNumber = uiNumber;

		return value;
		
    }

    public void SetValue(object value)
    {
        // value must be a tagAQUARIUM_USER_TREASURE_DATA or the cast throws.
        tagAQUARIUM_USER_TREASURE_DATA __value = (tagAQUARIUM_USER_TREASURE_DATA)value;
  		
        uiTreasureID = __value.uiTreasureID;

        uiNumber = __value.uiNumber;

    }

    public StructGInterFace Clone() {
        AQUARIUM_USER_TREASURE_DATA_BYTE __clone = new AQUARIUM_USER_TREASURE_DATA_BYTE();
        return __clone;
    }
}
