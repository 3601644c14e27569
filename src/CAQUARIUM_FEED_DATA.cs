/// <summary>
/// A feeding request (C2SOCIAL eFish_Tank_Feed / eFish_Tank_Feed_Fish), laid out as
/// tagAQUARIUM_FEED_DATA: host, fish kind, fodder kind, fish.
/// </summary>
public class CAQUARIUM_FEED_DATA : CStructBase
{
	public enum EVALUE
	{
		HOST_ID = 0,
		FISH_KIND = 1,
		FODDER_KIND = 2,
		FISH_ID = 3,
	}

	public CAQUARIUM_FEED_DATA()
	{
		Var((ushort)EVALUE.HOST_ID, new UIntBytes());
		Var((ushort)EVALUE.FISH_KIND, new UIntBytes());
		Var((ushort)EVALUE.FODDER_KIND, new UIntBytes());
		Var((ushort)EVALUE.FISH_ID, new UIntBytes());
	}
}
