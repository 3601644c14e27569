/// <summary>
/// The central server's address, pushed by the login server: the address for devices (SERVER_IP_EXT)
/// and for the editor (SERVER_IP_INT) as zero-padded ASCII text, then the port.
/// </summary>
public class C_CENTRAL_SERVER_STATUS : CStructBase
{
	const int IP_LENGTH = 16;

	public enum EBUFFER
	{
		SERVER_IP_EXT = 0,
		SERVER_IP_INT = 1,
	}

	public enum EVALUE
	{
		SERVER_PORT = 2,
	}

	public C_CENTRAL_SERVER_STATUS()
	{
		Var((ushort)EBUFFER.SERVER_IP_EXT, new ByteArray(IP_LENGTH));
		Var((ushort)EBUFFER.SERVER_IP_INT, new ByteArray(IP_LENGTH));
		Var((ushort)EVALUE.SERVER_PORT, new UShortBytes());
	}
}
