/// <summary>
/// Which test login server a device build uses: 1 the internal mobile server, 2 the internal web
/// server, 0 neither (the addresses from ServerInfo).
/// </summary>
public class WedoConfig
{
    private const int TEST_SERVER = 0;

    public static int GetTestServer()
    {
        return TEST_SERVER;
    }
}
