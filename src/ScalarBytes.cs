/*
 * Wraps a single byte, sbyte, short, ushort, int or uint as a StructGInterFace field, so that a
 * record can be read from or written to raw bytes. SetByte fills the byte fields that overlay the
 * value, and GetValue then reads the typed value. SetValue and GetBytes go the other way. GetSize
 * gives the width in bytes. Clone gives a fresh zeroed field of the same kind, not a copy.
 */
using System;
using System.Runtime.InteropServices;

// One-value fields for CStructBase layouts, in the manner of i64Bytes and BoolBytes (CacheData.cs):
// the value overlays its bytes, so the byte order is the machine's. GetValue boxes the value's own
// type, so a caller unboxes it with exactly that type.

[StructLayout(LayoutKind.Explicit)]
public struct ByteBytes : StructGInterFace
{
    const Int32 BYTESIZE = 1;
    [FieldOffset(0)]
    public byte _byte;
    public byte[] GetBytes() { return new byte[] { _byte }; }
    public int GetSize() { return BYTESIZE; }
    /// <summary>
    /// Reads only bDt[0]: an empty array throws IndexOutOfRangeException, and any further bytes are
    /// ignored.
    /// </summary>
    public void SetByte(byte[] bDt) { _byte = bDt[0]; }
    public System.Object GetValue() { return _byte; }
    /// <summary>
    /// This unboxes, so value must be a boxed byte; a boxed int such as 5 throws
    /// InvalidCastException.
    /// </summary>
    public void SetValue(System.Object value) { _byte = (byte)value; }
    /// <summary>
    /// Returns a new zeroed field, not a copy of this one, as the other StructGInterFace types do.
    /// </summary>
    public StructGInterFace Clone() { return new ByteBytes(); }
}

[StructLayout(LayoutKind.Explicit)]
public struct SByteBytes : StructGInterFace
{
    const Int32 BYTESIZE = 1;
    [FieldOffset(0)]
    public sbyte _sbyte;
    /// <summary>
    /// Byte0 shares offset 0 with _sbyte, so -1 reads back as byte 0xFF, and SetByte with 0x80
    /// gives -128.
    /// </summary>
    [FieldOffset(0)]
    public byte Byte0;
    public byte[] GetBytes() { return new byte[] { Byte0 }; }
    public int GetSize() { return BYTESIZE; }
    public void SetByte(byte[] bDt) { Byte0 = bDt[0]; }
    public System.Object GetValue() { return _sbyte; }
    public void SetValue(System.Object value) { _sbyte = (sbyte)value; }
    public StructGInterFace Clone() { return new SByteBytes(); }
}

[StructLayout(LayoutKind.Explicit)]
public struct ShortBytes : StructGInterFace
{
    const Int32 BYTESIZE = 2;
    [FieldOffset(0)]
    public short _short;
    /// <summary>
    /// On a little-endian machine, 0x1234 lies as Byte0 0x34 then Byte1 0x12, and GetBytes returns
    /// them in that order.
    /// </summary>
    [FieldOffset(0)]
    public byte Byte0;
    [FieldOffset(1)]
    public byte Byte1;
    public byte[] GetBytes() { return new byte[] { Byte0, Byte1 }; }
    public int GetSize() { return BYTESIZE; }
    /// <summary>
    /// bDt must hold at least two bytes; only the first two are read.
    /// </summary>
    public void SetByte(byte[] bDt) { Byte0 = bDt[0]; Byte1 = bDt[1]; }
    public System.Object GetValue() { return _short; }
    public void SetValue(System.Object value) { _short = (short)value; }
    public StructGInterFace Clone() { return new ShortBytes(); }
}

[StructLayout(LayoutKind.Explicit)]
public struct UShortBytes : StructGInterFace
{
    const Int32 BYTESIZE = 2;
    [FieldOffset(0)]
    public ushort _ushort;
    [FieldOffset(0)]
    public byte Byte0;
    [FieldOffset(1)]
    public byte Byte1;
    public byte[] GetBytes() { return new byte[] { Byte0, Byte1 }; }
    public int GetSize() { return BYTESIZE; }
    public void SetByte(byte[] bDt) { Byte0 = bDt[0]; Byte1 = bDt[1]; }
    public System.Object GetValue() { return _ushort; }
    public void SetValue(System.Object value) { _ushort = (ushort)value; }
    public StructGInterFace Clone() { return new UShortBytes(); }
}

[StructLayout(LayoutKind.Explicit)]
public struct IntBytes : StructGInterFace
{
    const Int32 BYTESIZE = 4;
    [FieldOffset(0)]
    public int _int;
    /// <summary>
    /// On a little-endian machine, -2 gives Byte0 to Byte3 as FE FF FF FF.
    /// </summary>
    [FieldOffset(0)]
    public byte Byte0;
    [FieldOffset(1)]
    public byte Byte1;
    [FieldOffset(2)]
    public byte Byte2;
    [FieldOffset(3)]
    public byte Byte3;
    public byte[] GetBytes() { return new byte[] { Byte0, Byte1, Byte2, Byte3 }; }
    public int GetSize() { return BYTESIZE; }
    public void SetByte(byte[] bDt) { Byte0 = bDt[0]; Byte1 = bDt[1]; Byte2 = bDt[2]; Byte3 = bDt[3]; }
    public System.Object GetValue() { return _int; }
    public void SetValue(System.Object value) { _int = (int)value; }
    public StructGInterFace Clone() { return new IntBytes(); }
}

[StructLayout(LayoutKind.Explicit)]
public struct UIntBytes : StructGInterFace
{
    const Int32 BYTESIZE = 4;
    [FieldOffset(0)]
    public uint _uint;
    /// <summary>
    /// These are the same bytes as in IntBytes: 0xFFFFFFFE and int -2 give equal GetBytes, and only
    /// the type that GetValue boxes differs.
    /// </summary>
    [FieldOffset(0)]
    public byte Byte0;
    [FieldOffset(1)]
    public byte Byte1;
    [FieldOffset(2)]
    public byte Byte2;
    [FieldOffset(3)]
    public byte Byte3;
    public byte[] GetBytes() { return new byte[] { Byte0, Byte1, Byte2, Byte3 }; }
    public int GetSize() { return BYTESIZE; }
    public void SetByte(byte[] bDt) { Byte0 = bDt[0]; Byte1 = bDt[1]; Byte2 = bDt[2]; Byte3 = bDt[3]; }
    public System.Object GetValue() { return _uint; }
    /// <summary>
    /// value must be a boxed uint; a boxed int throws InvalidCastException even when it is not
    /// negative.
    /// </summary>
    public void SetValue(System.Object value) { _uint = (uint)value; }
    public StructGInterFace Clone() { return new UIntBytes(); }
}
