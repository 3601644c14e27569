/// <summary>
/// One byte, field 0.
/// </summary>
public class C_BYTE_DATA : CStructBase
{
	public C_BYTE_DATA()
	{
		Var((ushort)0, new ByteBytes());
	}
}
