/// <summary>
/// The address setting: when the environment variable GAME_THIS_MACHINE is set (to anything but
/// "0"), the addresses the code fixes point at this machine: the login server at 127.0.0.1, the
/// asset bundles at the AssetBundle folder beside the game's data, the network test at 127.0.0.1.
/// Otherwise the fixed addresses stay as they are.
/// </summary>
public static class AddressSetting
{
	public static bool ThisMachine
	{
		get
		{
			string value = System.Environment.GetEnvironmentVariable("GAME_THIS_MACHINE");
			return !string.IsNullOrEmpty(value) && value != "0";
		}
	}
}
