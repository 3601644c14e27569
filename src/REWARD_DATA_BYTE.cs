using System;

/// <summary>
/// One tagRewardData of a CListRewardData, 132 bytes: RewardSerialNo at 0, uiItemID at 4, ItemNum
/// at 8, ucRewardType at 12, ucIsReceive at 13, then Big5 text fields, each zero-padded: EndTime at
/// 14 (20 bytes), ItemName at 34 (32 bytes), acRewardMsg at 66 (64 bytes), and 2 bytes of padding.
/// Numbers are in the machine's byte order, as in ScalarBytes.
/// </summary>
public class REWARD_DATA_BYTE : StructGInterFace
{
	const int BYTESIZE = 132;
	const int END_TIME_OFFSET = 14;
	const int END_TIME_LENGTH = 20;
	const int ITEM_NAME_OFFSET = 34;
	const int ITEM_NAME_LENGTH = 32;
	const int REWARD_MSG_OFFSET = 66;
	const int REWARD_MSG_LENGTH = 64;

	private byte[] _bytes = new byte[BYTESIZE];

	public int GetSize() { return BYTESIZE; }

	/// <summary>
	/// Copies the first 132 bytes; bDt must hold at least that many.
	/// </summary>
	public void SetByte(byte[] bDt) { Array.Copy(bDt, _bytes, BYTESIZE); }

	public byte[] GetBytes() { return (byte[])_bytes.Clone(); }

	public object GetValue()
	{
		tagRewardData tData = new tagRewardData();
		tData.RewardSerialNo = BitConverter.ToUInt32(_bytes, 0);
		tData.uiItemID = BitConverter.ToUInt32(_bytes, 4);
		tData.ItemNum = BitConverter.ToUInt32(_bytes, 8);
		tData.ucRewardType = _bytes[12];
		tData.ucIsReceive = _bytes[13];
		tData.EndTime = GetText(_bytes, END_TIME_OFFSET, END_TIME_LENGTH);
		tData.ItemName = GetText(_bytes, ITEM_NAME_OFFSET, ITEM_NAME_LENGTH);
		tData.acRewardMsg = GetText(_bytes, REWARD_MSG_OFFSET, REWARD_MSG_LENGTH);
		return tData;
	}

	public void SetValue(object value)
	{
		tagRewardData tData = (tagRewardData)value;
		Array.Clear(_bytes, 0, BYTESIZE);
		BitConverter.GetBytes(tData.RewardSerialNo).CopyTo(_bytes, 0);
		BitConverter.GetBytes(tData.uiItemID).CopyTo(_bytes, 4);
		BitConverter.GetBytes(tData.ItemNum).CopyTo(_bytes, 8);
		_bytes[12] = tData.ucRewardType;
		_bytes[13] = tData.ucIsReceive;
		SetText(_bytes, tData.EndTime, END_TIME_OFFSET, END_TIME_LENGTH);
		SetText(_bytes, tData.ItemName, ITEM_NAME_OFFSET, ITEM_NAME_LENGTH);
		SetText(_bytes, tData.acRewardMsg, REWARD_MSG_OFFSET, REWARD_MSG_LENGTH);
	}

	/// <summary>
	/// A zeroed record, not a copy of this one.
	/// </summary>
	public StructGInterFace Clone() { return new REWARD_DATA_BYTE(); }

	/// <summary>
	/// The text up to the first zero byte of the field (also read by BOOK_CLIENT_REWARD_DATA_BYTE).
	/// </summary>
	internal static string GetText(byte[] bytes, int iOffset, int iLength)
	{
		byte[] bDt = new byte[iLength];
		Array.Copy(bytes, iOffset, bDt, 0, iLength);
		return SAPI.Bytes2String(bDt, (byte)iLength);
	}

	/// <summary>
	/// Writes the text's Big5 bytes into the (cleared) field, cut to the field's length; null
	/// leaves it empty.
	/// </summary>
	internal static void SetText(byte[] bytes, string sText, int iOffset, int iLength)
	{
		if (sText == null)
			return;
		byte[] bDt = SAPI.String2Bytes(sText);
		Array.Copy(bDt, 0, bytes, iOffset, Math.Min(bDt.Length, iLength));
	}
}
