/// <summary>
/// The central server's answer to a create-player request: FINISH is one of
/// NSNetwork.CEN2C_CREATE_PLAYER_FINISH.
/// </summary>
public class CREAT_PLAYER_REQ : CStructBase
{
	public enum EVALUE
	{
		FINISH = 0,
	}

	public CREAT_PLAYER_REQ()
	{
		Var((ushort)EVALUE.FINISH, new ByteBytes());
	}
}
