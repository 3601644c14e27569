// Stand-in for the game's servers: one client connection, its framing and connection layer.
using System;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using NSNetwork;

namespace StandIn
{
    /// <summary>
    /// One client. Packets are framed as NSNetwork.Connector frames them, with the header of
    /// NSNetwork.CommonFunction (sequence numbers from 0 in each direction). The connection layer, as
    /// NSNetwork.Transmitter speaks it:
    /// - client LOGIN (1): LOGIN_PERMISSION_DATA_BYTE, then the server type byte. Answered by ALLOW (1):
    ///   a PERMISSION_TYPE byte, then the account's LOGIN_PERMISSION_DATA_BYTE (zeroes when refused);
    /// - client READY (4): the server pushes what the client waits for;
    /// - client ALIVE (2): echoed as server ALIVE (2);
    /// - client LOGOUT (3): the connection closes.
    /// Commands from 11 up go to the server once the login is allowed. Each packet is handled under
    /// StandInServers.Sync.
    /// </summary>
    public class Connection
    {
        private readonly StandInServer server;
        private readonly Socket socket;
        private readonly object sendLock = new object();
        private byte sendSeq;
        private byte receiveSeq;
        private volatile bool closed;

        /// <summary>
        /// The logged-in account, or null.
        /// </summary>
        public Account Account { get; private set; }

        internal Connection(StandInServer server, Socket socket)
        {
            this.server = server;
            this.socket = socket;
        }

        internal void Start()
        {
            Thread thread = new Thread(ReceiveLoop);
            thread.IsBackground = true;
            thread.Name = server.GetType().Name + " connection";
            thread.Start();
        }

        public void Send(byte command, C_STRUCT data)
        {
            Send(command, data.Struct2Byte());
        }

        public void Send(byte command, byte[] payload)
        {
            byte[] frame = new byte[payload.Length + NetworkConst.PACK_HEADER_LEN];
            frame[0] = command;
            BitConverter.GetBytes((ushort)payload.Length).CopyTo(frame, NetworkConst.CMD_LEN);
            payload.CopyTo(frame, NetworkConst.PACK_CMDSIZE_LEN);
            lock (sendLock)
            {
                if (closed)
                {
                    return;
                }
                CommonFunction.Encrypt(ref frame, 0, sendSeq++);
                try
                {
                    socket.Send(frame);
                }
                catch (Exception)
                {
                    Close();
                }
            }
        }

        public void Close()
        {
            closed = true;
            try
            {
                socket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            socket.Close();
            server.Remove(this);
        }

        private void ReceiveLoop()
        {
            try
            {
                byte[] head = new byte[NetworkConst.PACK_CMDSIZE_LEN];
                while (!closed && Read(head, 0, head.Length))
                {
                    int length = BitConverter.ToUInt16(head, NetworkConst.CMD_LEN);
                    byte[] frame = new byte[length + NetworkConst.PACK_HEADER_LEN];
                    head.CopyTo(frame, 0);
                    if (!Read(frame, head.Length, frame.Length - head.Length))
                    {
                        break;
                    }
                    bool ok = false;
                    CommonFunction.Decrypt(ref frame, receiveSeq, ref ok);
                    if (!ok)
                    {
                        Console.Error.WriteLine(server.GetType().Name + ": dropped a packet with a bad header, command " + frame[0]);
                        continue;
                    }
                    receiveSeq++;
                    byte[] payload = new byte[length];
                    Array.Copy(frame, NetworkConst.PACK_CMDSIZE_LEN, payload, 0, length);
                    lock (server.Servers.Sync)
                    {
                        Handle(frame[0], payload);
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            Close();
        }

        private bool Read(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int read = socket.Receive(buffer, offset, count, SocketFlags.None);
                if (read == 0)
                {
                    return false;
                }
                offset += read;
                count -= read;
            }
            return true;
        }

        private void Handle(byte command, byte[] payload)
        {
            try
            {
                switch (command)
                {
                case (byte)PROTOCOL_CLIENT.PROTOCOL_CLIENT_LOGIN:
                    LogIn(payload);
                    break;
                case (byte)PROTOCOL_CLIENT.PROTOCOL_CLIENT_ALIVE:
                    Send((byte)PROTOCOL_SERVER.PROTOCOL_SERVER_ALIVE, payload);
                    break;
                case (byte)PROTOCOL_CLIENT.PROTOCOL_CLIENT_LOGOUT:
                    Close();
                    break;
                case (byte)PROTOCOL_CLIENT.PROTOCOL_CLIENT_READY:
                    if (Account != null)
                    {
                        server.OnReady(this);
                    }
                    break;
                default:
                    if (Account != null && command >= (byte)PROTOCOL_CLIENT.PROTOCOL_CLIENT_BEGIN)
                    {
                        server.OnCommand(this, command, payload);
                    }
                    break;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(server.GetType().Name + ": command " + command + " failed: " + e);
            }
        }

        private void LogIn(byte[] payload)
        {
            LOGIN_PERMISSION_DATA_BYTE info = new LOGIN_PERMISSION_DATA_BYTE();
            if (Account != null || payload.Length < info.GetSize() + 1)
            {
                return;
            }
            info.SetByte(payload, 0);
            byte serverType = payload[info.GetSize()];
            string password = ReadText(payload, NetworkConst.USER_EMAIL_LENGTH, NetworkConst.USER_PASSWORD_LENGTH);

            Account account = null;
            PERMISSION_TYPE result = serverType == server.ServerType
                ? server.LogIn(info, password, out account)
                : PERMISSION_TYPE.PERMISSION_TYPE_ACCESS_DENIED;
            LOGIN_PERMISSION_DATA_BYTE granted = result == PERMISSION_TYPE.PERMISSION_TYPE_OK
                ? account.PermissionData()
                : new LOGIN_PERMISSION_DATA_BYTE();

            byte[] allow = new byte[1 + granted.GetSize()];
            allow[0] = (byte)result;
            granted.GetBytes().CopyTo(allow, 1);
            if (result == PERMISSION_TYPE.PERMISSION_TYPE_OK)
            {
                Account = account;
            }
            Send((byte)PROTOCOL_SERVER.PROTOCOL_SERVER_ALLOW, allow);
        }

        /// <summary>
        /// ASCII text of a zero-padded field (the password of the login data).
        /// </summary>
        private static string ReadText(byte[] data, int offset, int length)
        {
            int end = Array.IndexOf(data, (byte)0, offset, length);
            return Encoding.ASCII.GetString(data, offset, (end < 0 ? offset + length : end) - offset);
        }
    }
}
