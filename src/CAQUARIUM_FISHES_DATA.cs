/// <summary>
/// A list of fish records: the fry table (SOCIAL2C_AQUARIUM_FISH_SETTING_DATA_ACK, one record per
/// fish kind) and the host's fish (SOCIAL2C_AQUARIUM_HOST_FISH_DATA_ADDITION). Field 1 counts the
/// records that are set; the array always takes its full FISH_MAX slots, as many as there are fish
/// kinds (0-79).
/// </summary>
public class CAQUARIUM_FISHES_DATA : CStructBase
{
	private const ushort FISH_MAX = 80;

	public enum EVALUE
	{
		HOST_ID = 0,
		FISH_NUM = 1,
		FISH = 2,
	}

	public CAQUARIUM_FISHES_DATA()
	{
		Var((ushort)EVALUE.HOST_ID, new UIntBytes());
		Var((ushort)EVALUE.FISH_NUM, new UShortBytes());
		Arr((ushort)EVALUE.FISH, new AQUARIUM_FISH_DATA_BYTE(), FISH_MAX);
	}
}
