/// <summary>
/// One uint, field 0.
/// </summary>
public class C_UINT_DATA : CStructBase
{
	public C_UINT_DATA()
	{
		Var((ushort)0, new UIntBytes());
	}
}
