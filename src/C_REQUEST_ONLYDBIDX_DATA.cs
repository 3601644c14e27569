/// <summary>
/// A request that carries only a database index (a player's or an object's), uint field 0.
/// </summary>
public class C_REQUEST_ONLYDBIDX_DATA : CStructBase
{
	public C_REQUEST_ONLYDBIDX_DATA()
	{
		Var((ushort)0, new UIntBytes());
	}
}
