// Stand-in for the game's central server.
using System.Text;
using NSNetwork;

namespace StandIn
{
    /// <summary>
    /// The central server (CentralConnector, SceneCentral). Lets in an account that carries the check
    /// key of its login transfer. Once the client is ready it gets the player data
    /// (CEN2C_PLAYER_DATA_ACK, a P_PlayerCreatData), or, for an account without a player, the request
    /// to create one (CEN2C_CREATE_PLAYER_NOTIFY). A create request is answered with
    /// CEN2C_CREARE_PLAYER_ACK: FINISH_OK (then the player data), FINISH_UPLOAD_ERROR for a nickname
    /// another account has, 0 for an empty one. The lobby request gets the game server's address
    /// (CEN2C_LOBBY_INFO_ACK), the enter-game request the transfer (CEN2C_TRANSFER_ACK).
    /// </summary>
    public class CentralServer : StandInServer
    {
        public CentralServer(StandInServers servers) : base(servers)
        {
        }

        public override byte ServerType { get { return (byte)PROTOCOL_CENTER_TYPE.ID; } }

        public override PERMISSION_TYPE LogIn(LOGIN_PERMISSION_DATA_BYTE info, string password, out Account account)
        {
            account = Servers.Accounts.Find(info.GetName());
            if (account == null || account.CheckKey == 0 || account.CheckKey != info.checkkey)
            {
                return PERMISSION_TYPE.PERMISSION_TYPE_ACCESS_DENIED;
            }
            return PERMISSION_TYPE.PERMISSION_TYPE_OK;
        }

        public override void OnReady(Connection connection)
        {
            if (connection.Account.HasPlayer)
            {
                SendPlayerData(connection);
            }
            else
            {
                connection.Send((byte)CEN2C.CEN2C_CREATE_PLAYER_NOTIFY, new C_STRUCT(new C_REQUEST_DATA()));
            }
        }

        public override void OnCommand(Connection connection, byte command, byte[] payload)
        {
            Account account = connection.Account;
            switch (command)
            {
            case (byte)C2CEN.C2CEN_CREATE_PLAYER_DATA:
                CreatePlayer(connection, new C_STRUCT(new P_PlayerCreatData(), payload, 0));
                break;
            case (byte)G2S.G2S_REQUEST_DERIVE_LIST_AUTO:
                {
                    C_STRUCT request = new C_STRUCT(new C_REQUEST_DATA(), payload, 0);
                    if ((sbyte)request.GetValue((ushort)C_REQUEST_DATA.EVALUE.PROTOCOL_CMD) != (sbyte)RequestCommand.REQUEST_AUTO_DERIVE_LIST)
                    {
                        break;
                    }
                    C_STRUCT info = new C_STRUCT(new C_GAME_SERVER_INFO());
                    info.SetBytes((ushort)C_GAME_SERVER_INFO.EBUFFER.GAME_IP_EXTERNAL, Encoding.ASCII.GetBytes(StandInServers.Address));
                    info.SetBytes((ushort)C_GAME_SERVER_INFO.EBUFFER.GAME_IP_INTERNAL, Encoding.ASCII.GetBytes(StandInServers.Address));
                    info.SetValue((ushort)C_GAME_SERVER_INFO.EVALUE.GAME_PORT, (ushort)Servers.GamePort);
                    connection.Send((byte)CEN2C.CEN2C_LOBBY_INFO_ACK, info);
                    break;
                }
            case (byte)G2S.G2S_ENTER_GAME:
                {
                    LOGIN_PERMISSION_DATA_BYTE info = new LOGIN_PERMISSION_DATA_BYTE();
                    info.SetByte(payload, 0);
                    if (info.GetName() == account.Name && info.checkkey == account.CheckKey && account.HasPlayer)
                    {
                        connection.Send((byte)CEN2C.CEN2C_TRANSFER_ACK, new C_STRUCT(new C_REQUEST_DATA()));
                    }
                    break;
                }
            default:
                // C2CEN_TRANSFER_OK_REQ (17) closes the exchange; nothing to answer.
                break;
            }
        }

        private void CreatePlayer(Connection connection, C_STRUCT request)
        {
            Account account = connection.Account;
            byte[] nicknameBytes = (byte[])request.GetValue((ushort)P_PlayerCreatData.Data.Nickname);
            int length = System.Array.IndexOf(nicknameBytes, (byte)0);
            string nickname = Big5.GetString(nicknameBytes, 0, length < 0 ? nicknameBytes.Length : length);

            byte finish = CEN2C_CREATE_PLAYER_FINISH.FINISH_OK;
            if (nickname.Length == 0)
            {
                finish = 0;
            }
            else
            {
                foreach (Account other in Servers.Accounts.All())
                {
                    if (other != account && other.Nickname == nickname)
                    {
                        finish = CEN2C_CREATE_PLAYER_FINISH.FINISH_UPLOAD_ERROR;
                    }
                }
            }
            if (finish == CEN2C_CREATE_PLAYER_FINISH.FINISH_OK)
            {
                account.Nickname = nickname;
                account.Sex = (byte)request.GetValue((ushort)P_PlayerCreatData.Data.Sex);
                account.Device = (byte)request.GetValue((ushort)P_PlayerCreatData.Data.Device);
            }

            C_STRUCT reply = new C_STRUCT(new CREAT_PLAYER_REQ());
            reply.SetValue((ushort)CREAT_PLAYER_REQ.EVALUE.FINISH, finish);
            connection.Send((byte)CEN2C.CEN2C_CREARE_PLAYER_ACK, reply);
            if (finish == CEN2C_CREATE_PLAYER_FINISH.FINISH_OK)
            {
                SendPlayerData(connection);
            }
        }

        private void SendPlayerData(Connection connection)
        {
            Account account = connection.Account;
            C_STRUCT data = new C_STRUCT(new P_PlayerCreatData());
            data.SetValue((ushort)P_PlayerCreatData.Data.Nickname, Big5.GetBytes(account.Nickname));
            data.SetValue((ushort)P_PlayerCreatData.Data.Sex, account.Sex);
            data.SetValue((ushort)P_PlayerCreatData.Data.Device, account.Device);
            connection.Send((byte)CEN2C.CEN2C_PLAYER_DATA_ACK, data);
        }

        private static Encoding Big5
        {
            get { return Encoding.GetEncoding(950); }
        }
    }
}
