// Stand-in for the game's game server: its connection and first exchange; the areas add their handlers.
using System;
using System.Collections.Generic;
using NSNetwork;

namespace StandIn
{
    /// <summary>
    /// The game server (GameConnector, SceneGame). Lets in an account with a player that carries the
    /// check key of its login transfer. Once the client is ready it gets G2C_VALIDATE_ACK; its answer
    /// (C2GAME_FIRST_REQ) runs FirstRequestPushes. Every command is answered from Handlers, which the
    /// areas fill in their own partial files (RegisterAquarium, RegisterShell, RegisterMusic,
    /// RegisterSocial).
    /// </summary>
    public partial class GameServer : StandInServer
    {
        /// <summary>
        /// Handler of each client command (a C2G value), called with the packet's data.
        /// </summary>
        public readonly Dictionary<byte, Action<Connection, byte[]>> Handlers = new Dictionary<byte, Action<Connection, byte[]>>();

        /// <summary>
        /// Run in order when a client has sent C2GAME_FIRST_REQ: what the server pushes unasked.
        /// </summary>
        public readonly List<Action<Connection>> FirstRequestPushes = new List<Action<Connection>>();

        partial void RegisterAquarium();
        partial void RegisterShell();
        partial void RegisterMusic();
        partial void RegisterSocial();

        public GameServer(StandInServers servers) : base(servers)
        {
            Handlers[(byte)C2G.C2GAME_FIRST_REQ] = FirstRequest;
            RegisterAquarium();
            RegisterShell();
            RegisterMusic();
            RegisterSocial();
        }

        public override byte ServerType { get { return (byte)PROTOCOL_GAME_TYPE.ID; } }

        public override PERMISSION_TYPE LogIn(LOGIN_PERMISSION_DATA_BYTE info, string password, out Account account)
        {
            account = Servers.Accounts.Find(info.GetName());
            if (account == null || !account.HasPlayer || account.CheckKey == 0 || account.CheckKey != info.checkkey)
            {
                return PERMISSION_TYPE.PERMISSION_TYPE_ACCESS_DENIED;
            }
            return PERMISSION_TYPE.PERMISSION_TYPE_OK;
        }

        public override void OnReady(Connection connection)
        {
            connection.Send((byte)G2C.G2C_VALIDATE_ACK, new C_STRUCT(new C_REQUEST_DATA()));
        }

        public override void OnCommand(Connection connection, byte command, byte[] payload)
        {
            Action<Connection, byte[]> handler;
            if (Handlers.TryGetValue(command, out handler))
            {
                handler(connection, payload);
            }
            else
            {
                Console.Error.WriteLine("GameServer: no handler for command " + command);
            }
        }

        private void FirstRequest(Connection connection, byte[] payload)
        {
            foreach (Action<Connection> push in FirstRequestPushes)
            {
                push(connection);
            }
        }
    }
}
