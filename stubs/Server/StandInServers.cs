// Stand-in for the game's servers (login, central and game), which cannot be had: this file is the entry point.
using System.Text;

namespace StandIn
{
    /// <summary>
    /// The three stand-in servers on 127.0.0.1 with the state they share. The login server listens on
    /// LoginPort (the game's 2594); the central and game servers take free ports, which the login and
    /// central servers send in their replies. Start() runs them in this process until Stop().
    /// </summary>
    public class StandInServers
    {
        public const ushort LoginPort = 2594;

        /// <summary>
        /// Held while a server handles a packet; hold it to read or change the accounts while clients
        /// are connected.
        /// </summary>
        public readonly object Sync = new object();

        public AccountStore Accounts { get; private set; }
        public LoginServer Login { get; private set; }
        public CentralServer Central { get; private set; }
        public GameServer Game { get; private set; }

        public int CentralPort { get { return Central.Port; } }
        public int GamePort { get { return Game.Port; } }

        /// <summary>
        /// The address the servers listen on and send in their replies.
        /// </summary>
        public const string Address = "127.0.0.1";

        private StandInServers()
        {
            Accounts = new AccountStore(Sync);
        }

        public static StandInServers Start()
        {
            // Nicknames travel in Big5 (code page 950).
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            StandInServers servers = new StandInServers();
            try
            {
                servers.Game = new GameServer(servers);
                servers.Game.Start(0);
                servers.Central = new CentralServer(servers);
                servers.Central.Start(0);
                servers.Login = new LoginServer(servers);
                servers.Login.Start(LoginPort);
            }
            catch
            {
                servers.Stop();
                throw;
            }
            return servers;
        }

        /// <summary>
        /// Closes the listeners and every connection.
        /// </summary>
        public void Stop()
        {
            if (Login != null) Login.Stop();
            if (Central != null) Central.Stop();
            if (Game != null) Game.Stop();
        }
    }
}
