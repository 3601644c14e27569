/// <summary>
/// A purchase (C2SOCIAL eFish_Tank_Buy_Item_Or_Fish), laid out as tagAQUARIUM_BUY_REQ: the item,
/// then its type (eAQUARIUM_BUY_TYPE: 0 fish, 1 fodder, 2 tank expansion).
/// </summary>
public class CAQUARIUM_BUY_REQ : CStructBase
{
	public enum EVALUE
	{
		ITEM_ID = 0,
		TYPE = 1,
	}

	public CAQUARIUM_BUY_REQ()
	{
		Var((ushort)EVALUE.ITEM_ID, new UIntBytes());
		Var((ushort)EVALUE.TYPE, new ByteBytes());
	}
}
