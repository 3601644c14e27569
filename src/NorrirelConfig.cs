/// <summary>
/// Build settings of this client: its version (compared with the version in ServerInfo) and
/// whether it takes its bundles from the QA patch hosts.
/// </summary>
public class NorrirelConfig
{
    private const string VERSION = "1.0.0";
    private const bool TEST_PATCH = false;

    public static VersionNumber GetVersion()
    {
        return VersionNumber.Parse(VERSION);
    }

    public static bool isTestPatch()
    {
        return TEST_PATCH;
    }

    /// <summary>
    /// The version as the system menu shows it.
    /// </summary>
    public static string GetVersionDesc()
    {
        return "Ver " + VERSION;
    }
}
