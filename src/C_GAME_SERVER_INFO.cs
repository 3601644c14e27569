/// <summary>
/// The game server's address, sent by the central server: the address for devices
/// (GAME_IP_EXTERNAL) and for the editor (GAME_IP_INTERNAL) as zero-padded ASCII text, then the port.
/// </summary>
public class C_GAME_SERVER_INFO : CStructBase
{
	const int IP_LENGTH = 16;

	public enum EBUFFER
	{
		GAME_IP_EXTERNAL = 0,
		GAME_IP_INTERNAL = 1,
	}

	public enum EVALUE
	{
		GAME_PORT = 2,
	}

	public C_GAME_SERVER_INFO()
	{
		Var((ushort)EBUFFER.GAME_IP_EXTERNAL, new ByteArray(IP_LENGTH));
		Var((ushort)EBUFFER.GAME_IP_INTERNAL, new ByteArray(IP_LENGTH));
		Var((ushort)EVALUE.GAME_PORT, new UShortBytes());
	}
}
