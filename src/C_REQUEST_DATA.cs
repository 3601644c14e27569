/// <summary>
/// A request with no data of its own but a command byte (PROTOCOL_CMD, 0 unless set).
/// </summary>
public class C_REQUEST_DATA : CStructBase
{
	public enum EVALUE
	{
		PROTOCOL_CMD = 0,
	}

	public C_REQUEST_DATA()
	{
		Var((ushort)EVALUE.PROTOCOL_CMD, new SByteBytes());
	}
}
