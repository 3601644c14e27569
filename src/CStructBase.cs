/*
 * Describes one binary record as an ordered list of fixed-size fields that can be filled from a
 * byte buffer and written back. Subclasses register fields with Var, Arr and ArrSzVar.
 * Registration order fixes each field's byte offset, because Byte2Struct and Struct2Byte walk
 * _lisValue in that order. _mapValue keys every field by its index × 1000 plus its array position,
 * and the lookup methods use those keys.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.InteropServices;

public class CStructBase
{
    /// <summary>
    /// 值的最大数
    /// </summary>
    const ushort VAR_MAX_SIZE = 60;
    /// <summary>
    /// 数组的总数
    /// </summary>
    const ushort ARR_MAX_SIZE = 999;
    /// <summary>
    /// 索引移动数
    /// </summary>
    const ushort VAR_IDX_MOVE = 1000;

    /// <summary>
    /// 结构体所以占的字节数
    /// </summary>
    private int _iSize;

    /// <summary>
    /// 上一个元素的大小
    /// </summary>
    private int _iLastVarSz;
    private int _iLastArrSz;
    /// <summary>
    /// Count field registered by ArrSzVar. While it is null, GetVarSize returns 0.
    /// </summary>
    private StructGInterFace _iArrSzVar;

    /// <summary>
    /// 值的列表
    /// </summary>
    private List<StructGInterFace> _lisValue = new List<StructGInterFace>();

    /// <summary>
    /// 根据枚举取值
    /// </summary>
    private Dictionary<ushort, StructGInterFace> _mapValue = new Dictionary<ushort, StructGInterFace>();

    /// <summary>
    /// 构造函数
    /// </summary>
    public CStructBase() { }

    /// <summary>
    /// 字节数组转换成结构体
    /// </summary>
    public void Byte2Struct(byte[] bDt, int iByteIdx)
    {
        // Offset of the current field from iByteIdx. With fields of 12 and 8 bytes and iByteIdx 4,
        // the first field gets bytes 4–15 and the second gets 16–23, so bDt must hold all of them.
        int iRelial = 0;
        foreach (StructGInterFace itm in _lisValue)
        {
            List<byte> _itmData = new List<byte>();
            for (int i = iRelial; i < itm.GetSize() + iRelial; i++)
            {
                _itmData.Add(bDt[i + iByteIdx]);
            }
            iRelial += itm.GetSize();
            itm.SetByte(_itmData.ToArray());
        }
    }

    /// <summary>
    /// 将结构体转为字节数组
    /// </summary>
    public byte[] Struct2Byte()
    {
        List<byte> bDt = new List<byte>();
        foreach (StructGInterFace itm in _lisValue)
        {
            foreach (byte b in itm.GetBytes())
            {
                bDt.Add(b);
            }
        }
        return bDt.ToArray();
    }

    /// <summary>
    /// 取得指定索引的结构
    /// </summary>
    /// <param name="usVarIdx"></param>
    /// <returns></returns>
    public StructGInterFace GetVar(ushort usVarIdx)
    {
        if (usVarIdx > VAR_MAX_SIZE)
        {
            Debug.LogError("Out(" + usVarIdx + ") of VAR_MAX_SIZE(" + VAR_MAX_SIZE + ")");
        }
        // An array's element 0 shares the key usVarIdx × 1000, so GetVar returns that element.
        // Within the limits, the largest key is 60 × 1000 + 999 = 60999, which still fits a
        // ushort. An unregistered index makes the dictionary indexer throw KeyNotFoundException.
        return _mapValue[(ushort)(usVarIdx * VAR_IDX_MOVE)];
    }

    /// <summary>
    /// 取总结构的字节数
    /// </summary>
    /// <returns></returns>
    public int GetSize()
    {
        return _iSize;
    }

    public int GetVarSize()
    {
        if (_iArrSzVar != null)
        {
            // The unboxing cast needs the count field's GetValue to return a boxed ushort; any
            // other boxed type throws InvalidCastException.
            ushort usArrSz = (ushort)_iArrSzVar.GetValue();
            // Drops the unused tail of the array. A 4-byte header plus 10 elements of 8 bytes
            // gives _iSize 84, and a count of 3 gives 84 − (10 − 3) × 8 = 28. _iLastVarSz is the
            // size of the last registered field, so the array must be registered last.
            return _iSize - (_iLastArrSz - usArrSz) * _iLastVarSz;
        }
        return 0;
    }

    /// <summary>
    /// 取得指定索引的结构
    /// </summary>
    /// <param name="usVarIdx"></param>
    /// <returns></returns>
    public StructGInterFace GetArr(ushort usVarIdx, int iIdx)
    {
        if (usVarIdx > VAR_MAX_SIZE)
        {
            Debug.LogError("Out(" + usVarIdx + ") of VAR_MAX_SIZE(" + VAR_MAX_SIZE + ")");
        }
        ushort idx = (ushort)(usVarIdx * VAR_IDX_MOVE + iIdx);
        if (_mapValue.ContainsKey(idx))
        {
            return _mapValue[idx];
        }
        return null;
    }

    /// <summary>
    /// 设置结构值
    /// </summary>
    /// <param name="usVarIdx"></param>
    /// <param name="value"></param>
    protected void Var(ushort usVarIdx, StructGInterFace value)
    {
        if (usVarIdx > VAR_MAX_SIZE)
        {
            Debug.LogError("Out(" + usVarIdx + ") of VAR_MAX_SIZE(" + VAR_MAX_SIZE + ")");
        }
        _lisValue.Add(value);
        _mapValue.Add((ushort)(usVarIdx * VAR_IDX_MOVE), value);
        _iLastVarSz = value.GetSize();
        _iSize += _iLastVarSz;
    }

    /// <summary>
    /// 复制多个结构值
    /// </summary>
    /// <param name="usVarIdx"></param>
    /// <param name="value"></param>
    /// <param name="usArrSz"></param>
    protected void Arr(ushort usVarIdx, StructGInterFace value, ushort usArrSz)
    {
        if (usVarIdx > VAR_MAX_SIZE)
        {
            Debug.LogError("Out(" + usVarIdx + ") of VAR_MAX_SIZE(" + VAR_MAX_SIZE + ")");
        }
        if (usArrSz > ARR_MAX_SIZE)
        {
            Debug.LogError("Out(" + usArrSz + ") of ARR_MAX_SIZE(" + ARR_MAX_SIZE + ")");
        }
        _iLastArrSz = usArrSz;
        // Element 0 is the passed instance itself. Each later element is Clone() of the previous
        // one, which for the byte structs here is a fresh all-zero instance. The final Clone is
        // skipped because it would never be stored.
        StructGInterFace Clone = value;
        for (int i = 0; i < usArrSz; i++)
        {
            _lisValue.Add(Clone);
            _mapValue.Add((ushort)(usVarIdx * VAR_IDX_MOVE + (ushort)i), Clone);
            _iLastVarSz = Clone.GetSize();
            _iSize += _iLastVarSz;
            if (i < usArrSz - 1)
            {
                Clone = Clone.Clone();
            }
        }
    }

    protected void ArrSzVar(ushort usVarIdx, StructGInterFace value)
    {
        if (usVarIdx > VAR_MAX_SIZE)
        {
            Debug.LogError("Out(" + usVarIdx + ") of VAR_MAX_SIZE(" + VAR_MAX_SIZE + ")");
        }
        _lisValue.Add(value);
        _mapValue.Add((ushort)(usVarIdx * VAR_IDX_MOVE), value);
        _iLastVarSz = value.GetSize();
        _iSize += _iLastVarSz;
        _iArrSzVar = value;
    }

    public StructGInterFace[] GetArr(ushort usVarIdx)
    {
        int i = 0;
        List<StructGInterFace> lis = new List<StructGInterFace>();
        // Collects elements 0, 1, 2… until the first missing key. A scalar field therefore comes
        // back as a one-element array, and an unknown index comes back as null.
        while (_mapValue.ContainsKey((ushort)(usVarIdx * VAR_IDX_MOVE + (ushort)i)))
        {
            lis.Add(_mapValue[(ushort)(usVarIdx * VAR_IDX_MOVE + (ushort)i)]);
            i++;
        }
        if (i > 0)
        {
            return lis.ToArray();
        }
        return null;
    }
}
