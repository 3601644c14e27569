using System;

/// <summary>
/// One tagBookClientRewardData of a CBookClientRewardData, 48 bytes: RewardID at 0, uiEventID at
/// 4, uiItemID at 8, ucTokenNum at 12, ucRewardType at 13, acItemName at 14 (32 bytes of Big5 text,
/// zero-padded), and 2 bytes of padding. Numbers are in the machine's byte order, as in
/// ScalarBytes.
/// </summary>
public class BOOK_CLIENT_REWARD_DATA_BYTE : StructGInterFace
{
	const int BYTESIZE = 48;
	const int ITEM_NAME_OFFSET = 14;
	const int ITEM_NAME_LENGTH = 32;

	private byte[] _bytes = new byte[BYTESIZE];

	public int GetSize() { return BYTESIZE; }

	/// <summary>
	/// Copies the first 48 bytes; bDt must hold at least that many.
	/// </summary>
	public void SetByte(byte[] bDt) { Array.Copy(bDt, _bytes, BYTESIZE); }

	public byte[] GetBytes() { return (byte[])_bytes.Clone(); }

	public object GetValue()
	{
		tagBookClientRewardData tData = new tagBookClientRewardData();
		tData.RewardID = BitConverter.ToUInt32(_bytes, 0);
		tData.uiEventID = BitConverter.ToUInt32(_bytes, 4);
		tData.uiItemID = BitConverter.ToUInt32(_bytes, 8);
		tData.ucTokenNum = _bytes[12];
		tData.ucRewardType = _bytes[13];
		tData.acItemName = REWARD_DATA_BYTE.GetText(_bytes, ITEM_NAME_OFFSET, ITEM_NAME_LENGTH);
		return tData;
	}

	public void SetValue(object value)
	{
		tagBookClientRewardData tData = (tagBookClientRewardData)value;
		Array.Clear(_bytes, 0, BYTESIZE);
		BitConverter.GetBytes(tData.RewardID).CopyTo(_bytes, 0);
		BitConverter.GetBytes(tData.uiEventID).CopyTo(_bytes, 4);
		BitConverter.GetBytes(tData.uiItemID).CopyTo(_bytes, 8);
		_bytes[12] = tData.ucTokenNum;
		_bytes[13] = tData.ucRewardType;
		REWARD_DATA_BYTE.SetText(_bytes, tData.acItemName, ITEM_NAME_OFFSET, ITEM_NAME_LENGTH);
	}

	/// <summary>
	/// A zeroed record, not a copy of this one.
	/// </summary>
	public StructGInterFace Clone() { return new BOOK_CLIENT_REWARD_DATA_BYTE(); }
}
