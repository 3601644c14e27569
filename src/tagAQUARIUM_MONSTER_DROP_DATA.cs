/// <summary>
/// The end of a monster fight as the client reports it: the monster, the experience gained, the
/// five gem counts and whether it was won.
/// </summary>
public class tagAQUARIUM_MONSTER_DROP_DATA
{
	public uint uiMonsterIdx;

	public uint uiExpCount;

	public uint[] uiGem = new uint[5];

	public byte ucWin;
}
