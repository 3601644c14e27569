/// <summary>
/// The address setting: when the environment variable GAME_THIS_MACHINE is "1", the addresses the
/// code fixes point at this machine: the login server at 127.0.0.1, the asset bundles at the
/// AssetBundle folder beside the game's data, the network test at 127.0.0.1. Otherwise the fixed
/// addresses stay as they are.
/// </summary>
public static class AddressSetting
{
	public static bool ThisMachine
	{
		get
		{
			return System.Environment.GetEnvironmentVariable("GAME_THIS_MACHINE") == "1";
		}
	}
}
