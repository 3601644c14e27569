/// <summary>
/// The player's progress in each attendance book (SOCIAL2C_MOBILE_ATTENDANCEBOOK_GET_TOKEN_DATA_ACK):
/// field 1 counts the books that are set, field 2 holds one tagTokenData per book. There is no
/// field 0. The array always takes its full TOKEN_MAX slots, one per book the client can show.
/// </summary>
public class CListTokenData : CStructBase
{
	private const ushort TOKEN_MAX = 4;

	public enum EVALUE
	{
		TOKEN_NUM = 1,
		TOKEN = 2,
	}

	public CListTokenData()
	{
		Var((ushort)EVALUE.TOKEN_NUM, new UShortBytes());
		Arr((ushort)EVALUE.TOKEN, new TOKEN_DATA_BYTE(), TOKEN_MAX);
	}
}
