using System;

/// <summary>
/// A fixed-size byte field of a CStructBase layout, such as a text buffer. SetValue takes a byte[]
/// of any length: a longer one is cut to the field, a shorter one is zero-padded. GetValue and
/// GetBytes return a copy of the whole field.
/// </summary>
public class ByteArray : StructGInterFace
{
    private byte[] _bytes;

    public ByteArray(int size)
    {
        _bytes = new byte[size];
    }

    public int GetSize() { return _bytes.Length; }

    public void SetByte(byte[] bDt)
    {
        Array.Clear(_bytes, 0, _bytes.Length);
        Array.Copy(bDt, _bytes, Math.Min(bDt.Length, _bytes.Length));
    }

    public byte[] GetBytes() { return (byte[])_bytes.Clone(); }

    public object GetValue() { return GetBytes(); }

    public void SetValue(object value) { SetByte((byte[])value); }

    public StructGInterFace Clone() { return new ByteArray(_bytes.Length); }
}
