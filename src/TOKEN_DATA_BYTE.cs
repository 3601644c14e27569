using System;

/// <summary>
/// One tagTokenData of a CListTokenData, 16 bytes: EventID at 0, TargetID at 4, Progress at 8,
/// TokenNum at 12, LastTokenNum at 13, and 2 bytes of padding. Numbers are in the machine's byte
/// order, as in ScalarBytes.
/// </summary>
public class TOKEN_DATA_BYTE : StructGInterFace
{
	const int BYTESIZE = 16;

	private byte[] _bytes = new byte[BYTESIZE];

	public int GetSize() { return BYTESIZE; }

	/// <summary>
	/// Copies the first 16 bytes; bDt must hold at least that many.
	/// </summary>
	public void SetByte(byte[] bDt) { Array.Copy(bDt, _bytes, BYTESIZE); }

	public byte[] GetBytes() { return (byte[])_bytes.Clone(); }

	public object GetValue()
	{
		tagTokenData tData = new tagTokenData();
		tData.EventID = BitConverter.ToUInt32(_bytes, 0);
		tData.TargetID = BitConverter.ToUInt32(_bytes, 4);
		tData.Progress = BitConverter.ToUInt32(_bytes, 8);
		tData.TokenNum = _bytes[12];
		tData.LastTokenNum = _bytes[13];
		return tData;
	}

	public void SetValue(object value)
	{
		tagTokenData tData = (tagTokenData)value;
		Array.Clear(_bytes, 0, BYTESIZE);
		BitConverter.GetBytes(tData.EventID).CopyTo(_bytes, 0);
		BitConverter.GetBytes(tData.TargetID).CopyTo(_bytes, 4);
		BitConverter.GetBytes(tData.Progress).CopyTo(_bytes, 8);
		_bytes[12] = tData.TokenNum;
		_bytes[13] = tData.LastTokenNum;
	}

	/// <summary>
	/// A zeroed record, not a copy of this one.
	/// </summary>
	public StructGInterFace Clone() { return new TOKEN_DATA_BYTE(); }
}
