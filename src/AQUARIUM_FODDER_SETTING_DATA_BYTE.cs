/*
 * Converts a fodder-setting record to and from a 12-byte image by placing named fields and Byte0
 * to Byte11 over the same memory. The constructor and SetValue write the named fields, while
 * SetByte writes the bytes. GetBytes and GetValue then read back the shared storage in either
 * form.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
public struct AQUARIUM_FODDER_SETTING_DATA_BYTE : StructGInterFace
{
    /// <summary>
    /// The int and uint take offsets 0 to 7, the ushort 8 to 9, and the two bytes 10 and 11. Every
    /// byte therefore belongs to exactly one named field.
    /// </summary>
    const int BYTESIZE = 12;

    #region - MemBer - 

	/// <summary>
	/// iCost is signed, so -1 is stored as four 0xFF bytes in Byte0 to Byte3.
	/// </summary>
	[FieldOffset(0)]
    public int iCost;
	[FieldOffset(4)]
    public uint uiFodderID;
	[FieldOffset(8)]
    public ushort usDeltaHP;
	[FieldOffset(10)]
    public byte ucCoinType;
	[FieldOffset(11)]
    public byte ucNumberPerPackage;
	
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
	 /// The zeroing is fully overwritten by the five copies below, since the named fields cover all
	 /// 12 bytes.
	 /// </summary>
	 public AQUARIUM_FODDER_SETTING_DATA_BYTE(tagAQUARIUM_FODDER_SETTING_DATA value)
    { 
		Byte0=Byte1=Byte2=Byte3=Byte4=Byte5=Byte6=Byte7=Byte8=Byte9=Byte10=Byte11
		= 0;
		 
		this.iCost = value.iCost;

		this.uiFodderID = value.uiFodderID;

		this.usDeltaHP = value.usDeltaHP;

		this.ucCoinType = value.ucCoinType;

		this.ucNumberPerPackage = value.ucNumberPerPackage;

		
    }

    public int GetSize()
    {
        return BYTESIZE;
    }

    /// <summary>
    /// bDt needs at least 12 elements or an IndexOutOfRangeException is thrown. Later elements are
    /// ignored.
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
        tagAQUARIUM_FODDER_SETTING_DATA value = new tagAQUARIUM_FODDER_SETTING_DATA();
		
        value.iCost = iCost;

        value.uiFodderID = uiFodderID;

        value.usDeltaHP = usDeltaHP;

        value.ucCoinType = ucCoinType;

        value.ucNumberPerPackage = ucNumberPerPackage;

		return value;
		
    }

    public void SetValue(object value)
    {
        // value must be a tagAQUARIUM_FODDER_SETTING_DATA or the cast throws.
        tagAQUARIUM_FODDER_SETTING_DATA __value = (tagAQUARIUM_FODDER_SETTING_DATA)value;
  		
        iCost = __value.iCost;

        uiFodderID = __value.uiFodderID;

        usDeltaHP = __value.usDeltaHP;

        ucCoinType = __value.ucCoinType;

        ucNumberPerPackage = __value.ucNumberPerPackage;

    }

    public StructGInterFace Clone() {
        AQUARIUM_FODDER_SETTING_DATA_BYTE __clone = new AQUARIUM_FODDER_SETTING_DATA_BYTE();
        return __clone;
    }
}
