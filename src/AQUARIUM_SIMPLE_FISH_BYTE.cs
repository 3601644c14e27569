/*
 * Converts a short fish record to and from a 12-byte image by overlaying named fields and Byte0 to
 * Byte11 at explicit offsets. Values go in through the constructor, SetValue or SetByte, and come
 * out of the same storage through GetValue or GetBytes.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
public struct AQUARIUM_SIMPLE_FISH_BYTE : StructGInterFace
{
    /// <summary>
    /// The named fields cover offsets 0 to 9. Offsets 10 and 11 are reached only through Byte10 and
    /// Byte11.
    /// </summary>
    const int BYTESIZE = 12;

    #region - MemBer - 

	[FieldOffset(0)]
    public uint uiFishKind;
	[FieldOffset(4)]
    public uint uiFishID;
	[FieldOffset(8)]
    public byte ucFishPeriod;
	[FieldOffset(9)]
    public byte ucState;
	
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


	#endregion
	
	 /// <summary>
	 /// Zeroing first leaves bytes 10 and 11 at 0, because the four copies below never touch them.
	 /// </summary>
	 public AQUARIUM_SIMPLE_FISH_BYTE(tagAQUARIUM_SIMPLE_FISH value)
    { 
		Byte0=Byte1=Byte2=Byte3=Byte4=Byte5=Byte6=Byte7=Byte8=Byte9=Byte10=Byte11
		= 0;
		 
		this.ucFishPeriod = value.ucFishPeriod;

		this.ucState = value.ucState;

		this.uiFishID = value.uiFishID;

		this.uiFishKind = value.uiFishKind;

		
    }

    public int GetSize()
    {
        return BYTESIZE;
    }

    /// <summary>
    /// bDt needs at least 12 elements or an IndexOutOfRangeException is thrown. Bytes 10 and 11 are
    /// taken from bDt even though no named field reads them.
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
        return new byte[]{ Byte0, Byte1, Byte2, Byte3, Byte4, Byte5, Byte6, Byte7, Byte8, Byte9, Byte10, Byte11 };
    }

    public object GetValue()
    {
        tagAQUARIUM_SIMPLE_FISH value = new tagAQUARIUM_SIMPLE_FISH();
		
        value.ucFishPeriod = ucFishPeriod;

        value.ucState = ucState;

        value.uiFishID = uiFishID;

        value.uiFishKind = uiFishKind;

		return value;
		
    }

    public void SetValue(object value)
    {
        // value must be a tagAQUARIUM_SIMPLE_FISH or the cast throws. Bytes 10 and 11 keep
        // whatever they held before.
        tagAQUARIUM_SIMPLE_FISH __value = (tagAQUARIUM_SIMPLE_FISH)value;
  		
        ucFishPeriod = __value.ucFishPeriod;

        ucState = __value.ucState;

        uiFishID = __value.uiFishID;

        uiFishKind = __value.uiFishKind;

    }

    public StructGInterFace Clone() {
        AQUARIUM_SIMPLE_FISH_BYTE __clone = new AQUARIUM_SIMPLE_FISH_BYTE();
        return __clone;
    }
}
