/*
 * Gives field-by-field access to a CStructBase record and defines three fixed-size record types
 * that implement StructGInterFace. C_STRUCT resolves a field index, plus an element index for
 * arrays, through CStructBase. If the lookup yields null it logs an error and returns a default;
 * otherwise it forwards to the field's value or byte methods. Each byte struct overlays its typed
 * fields on single-byte fields at explicit offsets, so writing the bytes sets the values and the
 * reverse. Multi-byte values follow the host's native byte order.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class C_STRUCT{
    /// <summary>
    /// The record is shared, not copied: reads and writes go straight to the fields of the passed
    /// instance, so other holders of it see the changes.
    /// </summary>
    private CStructBase CStruct;
    public C_STRUCT(CStructBase cs)
    {
        this.CStruct = cs;
    }
    public C_STRUCT(CStructBase cs, byte[] bDt, int iByteIdx)
    {
        this.CStruct = cs;
        // Decodes the record from bDt starting at iByteIdx, so bDt needs at least iByteIdx +
        // cs.GetSize() bytes.
        this.CStruct.Byte2Struct(bDt, iByteIdx);
    }

    /// <summary>
    /// 取得值
    /// </summary>
    /// <param name="usVarIdx"></param>
    /// <returns></returns>
    public object GetValue(ushort usVarIdx)
    {
        // For an array field's index, this returns element 0.
        StructGInterFace value = CStruct.GetVar(usVarIdx);
        if (value == null)
        {
            Debug.LogError("Error CStruct.GetVar(" + usVarIdx + ") == null");
            // The fallback is a boxed int 0, whatever the field's real type.
            return 0;
        }
        return value.GetValue();
    }
    public object GetValue(ushort usVarIdx, ushort usIdx)
    {
        // usIdx selects an array element. An index past the registered count yields null and takes
        // the logged branch.
        StructGInterFace value = CStruct.GetArr(usVarIdx, usIdx);
        if (value == null)
        {
            Debug.LogError("Error CStruct.GetArr(" + usVarIdx + "," + usIdx + ") == null");
            return 0;
        }
        return value.GetValue();
    }


    /// <summary>
    /// 取得字节数组
    /// </summary>
    /// <param name="usVarIdx"></param>
    /// <returns></returns>
    public byte[] GetBytes(ushort usVarIdx)
    {
        StructGInterFace value = CStruct.GetVar(usVarIdx);
        if (value == null)
        {
            Debug.LogError("Error CStruct.GetVar(" + usVarIdx + ") == null");
            // Callers get null here, not an empty array.
            return null;
        }
        return value.GetBytes();
    }
    public byte[] GetBytes(ushort usVarIdx, ushort usIdx)
    {
        StructGInterFace value = CStruct.GetArr(usVarIdx, usIdx);
        if (value == null)
        {
            Debug.LogError("Error CStruct.GetArr(" + usVarIdx + "," + usIdx + ") == null");
            return null;
        }
        return value.GetBytes();
    }


    /// <summary>
    /// 设置值
    /// </summary>
    /// <param name="usVarIdx"></param>
    /// <param name="bDt"></param>
    public void SetBytes(ushort usVarIdx, byte[] bDt)
    {
        StructGInterFace val = CStruct.GetVar(usVarIdx);
        if (val == null)
        {
            Debug.LogError("Error CStruct.GetVar(" + usVarIdx + ") == null");
            return;
        }
        // For the structs below, SetByte reads its fixed byte count from index 0. A shorter array
        // throws IndexOutOfRangeException, and extra bytes are ignored.
        val.SetByte(bDt);
    }

    public void SetBytes(ushort usVarIdx, ushort usIdx, byte[] bDt)
    {
        StructGInterFace val = CStruct.GetArr(usVarIdx, usIdx);
        if (val == null)
        {
            Debug.LogError("Error CStruct.GetArr(" + usVarIdx + "," + usIdx + ") == null");
            return;
        }
        val.SetByte(bDt);
    }

    /// <summary>
    /// 设置值
    /// </summary>
    /// <param name="usVarIdx"></param>
    /// <param name="value"></param>
    public void SetValue(ushort usVarIdx, object value)
    {
        StructGInterFace val = CStruct.GetVar(usVarIdx);
        if (val == null)
        {
            Debug.LogError("Error CStruct.GetVar(" + usVarIdx + ") == null");
            return;
        }
        // For the structs below, SetValue casts value to its own record type, so passing any other
        // type throws InvalidCastException.
        val.SetValue(value);
    }

    public void SetValue(ushort usVarIdx, ushort usIdx, object value)
    {
        StructGInterFace val = CStruct.GetArr(usVarIdx, usIdx);
        if (val == null)
        {
            Debug.LogError("Error CStruct.GetArr(" + usVarIdx + "," + usIdx + ") == null");
            return;
        }
        val.SetValue(value);
    }

    /// <summary>
    /// 将结构体转为字节数组
    /// </summary>
    public byte[] Struct2Byte()
    {
        // Concatenates the fields in registration order. The length equals GetSize() when every
        // field is one of the structs below.
        return CStruct.Struct2Byte();
    }

    /// <summary>
    /// 取总结构的字节数
    /// </summary>
    /// <returns></returns>
    public int GetSize()
    {
        return CStruct.GetSize();
    }

    public int GetVarSize()
    {
        // Size up to the array elements in use, or 0 unless the record registered a count field.
        return CStruct.GetVarSize();
    }

    public int GetSize(ushort usVarIdx)
    {
        StructGInterFace value = CStruct.GetVar(usVarIdx);
        if (value == null)
        {
            Debug.LogError("Error CStruct.GetVar(" + usVarIdx + ") == null");
            return 0;
        }
        // For an array index, this is the size of one element, not the whole array.
        return value.GetSize();
    }
}

/// <summary>
/// 12-byte record: sSongID at bytes 0–1, ucProperty at 2, cStatus at 3, sLockIdx at 4–5, iLockArg
/// at 8–11. Bytes 6–7 belong to no typed field but are still copied by SetByte and GetBytes.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct MySongDataBytes : StructGInterFace
{
    const int BYTESIZE = 12;
    [FieldOffset(0)]
    public short sSongID;
    [FieldOffset(2)]
    public byte ucProperty;
    [FieldOffset(3)]
    public sbyte cStatus;
    [FieldOffset(4)]
    public short sLockIdx;
    [FieldOffset(8)]
    public int iLockArg;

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

    public MySongDataBytes(tagMySongData value)
    {
        // Zeroing every byte first satisfies the struct's definite-assignment rule. It also clears
        // bytes 6–7, which the typed fields never touch.
        Byte0 = Byte1 = Byte2 = Byte3 = Byte4 = Byte5 = Byte6 = Byte7 = Byte8 = Byte9 = Byte10 = Byte11 = 0;

        sSongID = value.sSongID;
        ucProperty = value.ucProperty;
        cStatus = value.cStatus;
        sLockIdx = value.sLockIdx;
        iLockArg = value.iLockArg;
    }

    public int GetSize()
    {
        // CStructBase uses this size for offsets, so it must match the record's end: iLockArg's
        // offset 8 plus its 4 bytes gives 12.
        return BYTESIZE;
    }

    public void SetByte(byte[] bDt)
    {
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
    }

    public byte[] GetBytes()
    {
        // Builds a new array on each call, so changing the result does not change the struct.
        return new byte[] { this.Byte0, this.Byte1, this.Byte2, this.Byte3, this.Byte4, this.Byte5, this.Byte6, this.Byte7, this.Byte8, this.Byte9, this.Byte10, this.Byte11 };
    }

    public object GetValue()
    {
        // Copies only the typed fields into a new tagMySongData; bytes 6–7 are not carried over.
        return new tagMySongData
        {
            sSongID = this.sSongID,
            ucProperty = this.ucProperty,
            cStatus = this.cStatus,
            sLockIdx = this.sLockIdx,
            iLockArg = this.iLockArg
        };
    }

    public void SetValue(object value)
    {
        tagMySongData tag = (tagMySongData)value;
        this.sSongID = tag.sSongID;
        this.ucProperty = tag.ucProperty;
        this.cStatus = tag.cStatus;
        this.sLockIdx = tag.sLockIdx;
        this.iLockArg = tag.iLockArg;
    }


    public StructGInterFace Clone()
    {
        // Returns a new all-zero instance, not a copy of this one, so the array elements Arr
        // creates after element 0 start zeroed.
        MySongDataBytes tags = new MySongDataBytes();
        return tags;
    }
}

/// <summary>
/// 8-byte record: uiItemPrice at bytes 0–3, ucCoinType at 4, ucDeadlineType at 5. Bytes 6–7 carry
/// no typed field.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct ItemPriceBytes : StructGInterFace
{
    const int BYTESIZE = 8;
    [FieldOffset(0)]
    public uint uiItemPrice;//价格
    [FieldOffset(4)]
    public byte ucCoinType;//币种类型
    [FieldOffset(5)]
    public byte ucDeadlineType;//期限类型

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

    public ItemPriceBytes(tagItemPrice value)
    {
        // Clears all eight bytes, including 6–7, before the typed fields are written over bytes
        // 0–5.
        Byte0 = Byte1 = Byte2 = Byte3 = Byte4 = Byte5 = Byte6 = Byte7 = 0;

        uiItemPrice = value.uiItemPrice;
        ucCoinType = value.ucCoinType;
        ucDeadlineType = value.ucDeadlineType;
    }

    public int GetSize()
    {
        return BYTESIZE;
    }

    public void SetByte(byte[] bDt)
    {
        this.Byte0 = bDt[0];
        this.Byte1 = bDt[1];
        this.Byte2 = bDt[2];
        this.Byte3 = bDt[3];
        this.Byte4 = bDt[4];
        this.Byte5 = bDt[5];
        this.Byte6 = bDt[6];
        this.Byte7 = bDt[7];
    }

    public byte[] GetBytes()
    {
        return new byte[] { this.Byte0, this.Byte1, this.Byte2, this.Byte3, this.Byte4, this.Byte5, this.Byte6, this.Byte7 };
    }

    public object GetValue()
    {
        return new tagItemPrice
        {
            uiItemPrice = this.uiItemPrice,
            ucCoinType = this.ucCoinType,
            ucDeadlineType = this.ucDeadlineType
        };
    }

    public void SetValue(object value)
    {
        tagItemPrice tag = (tagItemPrice)value;
        this.uiItemPrice = tag.uiItemPrice;
        this.ucCoinType = tag.ucCoinType;
        this.ucDeadlineType = tag.ucDeadlineType;
    }


    public StructGInterFace Clone()
    {
        ItemPriceBytes temp = new ItemPriceBytes();
        return temp;
    }
}

/// <summary>
/// 16-byte record: ucRewardType at byte 0, iRewardArg at 4–7, iNum at 8–11, ucGetSex at 12. Bytes
/// 1–3 and 13–15 are gaps that GetBytes still emits.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct MRewardInfoBytes : StructGInterFace
{
    const int BYTESIZE = 16;
    [FieldOffset(0)]
    public byte ucRewardType;
    [FieldOffset(4)]
    public int iRewardArg;
    [FieldOffset(8)]
    public int iNum;
    [FieldOffset(12)]
    public byte ucGetSex;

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

    public MRewardInfoBytes(MREWARD_INFO value)
    {
        // Zeroing the gaps keeps them at 0 in the GetBytes output of a record built from an
        // MREWARD_INFO.
        Byte0 = Byte1 = Byte2 = Byte3 = Byte4 = Byte5 = Byte6 = Byte7 = Byte8 = Byte9 = Byte10 = Byte11 = Byte12 = Byte13 = Byte14 = Byte15 = 0;

        ucRewardType = value.ucRewardType;
        iRewardArg = value.iRewardArg;
        iNum = value.iNum;
        ucGetSex = value.ucGetSex;
    }

    public int GetSize()
    {
        return BYTESIZE;
    }

    public void SetByte(byte[] bDt)
    {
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
    }

    public byte[] GetBytes()
    {
        return new byte[] { this.Byte0, this.Byte1, this.Byte2, this.Byte3, this.Byte4, this.Byte5, this.Byte6, this.Byte7, this.Byte8, this.Byte9, this.Byte10, this.Byte11, this.Byte12, this.Byte13, this.Byte14, this.Byte15 };
    }

    public object GetValue()
    {
        // Returns only the four typed fields; gap bytes set through SetByte are dropped.
        return new MREWARD_INFO
        {
            ucRewardType = this.ucRewardType,
            iRewardArg = this.iRewardArg,
            iNum = this.iNum,
            ucGetSex = this.ucGetSex,
        };
    }

    public void SetValue(object value)
    {
        MREWARD_INFO tag = (MREWARD_INFO)value;
        this.ucRewardType = tag.ucRewardType;
        this.iRewardArg = tag.iRewardArg;
        this.iNum = tag.iNum;
        this.ucGetSex = tag.ucGetSex;
    }


    public StructGInterFace Clone()
    {
        MRewardInfoBytes temp = new MRewardInfoBytes();
        return temp;
    }
}
