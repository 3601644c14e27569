/// <summary>
/// One int, field 0.
/// </summary>
public class C_INT_DATA : CStructBase
{
	public C_INT_DATA()
	{
		Var((ushort)0, new IntBytes());
	}
}
