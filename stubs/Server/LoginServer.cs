// Stand-in for the game's login server.
using System;
using System.Text;
using NSNetwork;

namespace StandIn
{
    /// <summary>
    /// The login server (LoginConnector, SceneLogin). A login with an unknown name makes a new account
    /// with that password; a known name needs its password. Once
    /// the client is ready it gets the central server's address (L2C_SERVER_STATUS_ACK); its transfer
    /// request is answered with the account's login data and a new check key
    /// (L2C_CONNECTION_TRANSFER_ACK).
    /// </summary>
    public class LoginServer : StandInServer
    {
        /// <summary>
        /// The server type byte of Connect2LServer's login.
        /// </summary>
        public const byte LOGIN_SERVER_TYPE = 0x12;

        private readonly Random random = new Random();

        public LoginServer(StandInServers servers) : base(servers)
        {
        }

        public override byte ServerType { get { return LOGIN_SERVER_TYPE; } }

        public override PERMISSION_TYPE LogIn(LOGIN_PERMISSION_DATA_BYTE info, string password, out Account account)
        {
            account = null;
            string name = info.GetName();
            if (name.Length == 0)
            {
                return PERMISSION_TYPE.PERMISSION_TYPE_UNKNOWN_USER;
            }
            account = Servers.Accounts.Find(name);
            if (account == null)
            {
                account = Servers.Accounts.Add(name, password);
            }
            else if (account.Password != password)
            {
                return PERMISSION_TYPE.PERMISSION_TYPE_INVALID_ACCOUNT;
            }
            return PERMISSION_TYPE.PERMISSION_TYPE_OK;
        }

        public override void OnReady(Connection connection)
        {
            C_STRUCT status = new C_STRUCT(new C_CENTRAL_SERVER_STATUS());
            status.SetBytes((ushort)C_CENTRAL_SERVER_STATUS.EBUFFER.SERVER_IP_EXT, Encoding.ASCII.GetBytes(StandInServers.Address));
            status.SetBytes((ushort)C_CENTRAL_SERVER_STATUS.EBUFFER.SERVER_IP_INT, Encoding.ASCII.GetBytes(StandInServers.Address));
            status.SetValue((ushort)C_CENTRAL_SERVER_STATUS.EVALUE.SERVER_PORT, (ushort)Servers.CentralPort);
            connection.Send((byte)L2C.L2C_SERVER_STATUS_ACK, status);
        }

        public override void OnCommand(Connection connection, byte command, byte[] payload)
        {
            switch (command)
            {
            case (byte)C2L.C2L_CONNECTION_TRANSFER_BEGIN_REQ:
                {
                    Account account = connection.Account;
                    account.CheckKey = (uint)random.Next(1, int.MaxValue);
                    connection.Send((byte)L2C.L2C_CONNECTION_TRANSFER_ACK, account.PermissionData().GetBytes());
                    break;
                }
            default:
                // C2L_CONNECTION_TRANSFER_OK_REQ (L2C_SERVER_STATUS_REQ) ends the exchange; nothing to answer.
                break;
            }
        }
    }
}
