/// <summary>
/// One guestbook entry, the value of AQUARIUM_GUESTBOOK_BASIC_BYTE: the visitor's index, the
/// 15-byte name and the time.
/// </summary>
public class tagAQUARIUM_GUESTBOOK_BASIC
{
	public uint uiDBIdx;

	public byte[] acName = new byte[15];

	public long lTime;
}
