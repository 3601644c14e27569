// Stand-in for the game's servers: what the login, central and game servers share (listening, the login
// exchange of NSNetwork.Transmitter).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NSNetwork;

namespace StandIn
{
    /// <summary>
    /// A server on 127.0.0.1: accepts connections and answers the connection layer of
    /// NSNetwork.Transmitter (see Connection); the server's own part is who may log in, what it pushes
    /// once a client is ready, and how it answers the client's commands.
    /// </summary>
    public abstract class StandInServer
    {
        public StandInServers Servers { get; private set; }
        public int Port { get; private set; }

        private TcpListener listener;
        private readonly List<Connection> connections = new List<Connection>();

        protected StandInServer(StandInServers servers)
        {
            Servers = servers;
        }

        /// <summary>
        /// The server type byte a client's login must carry.
        /// </summary>
        public abstract byte ServerType { get; }

        /// <summary>
        /// PERMISSION_TYPE_OK with the account, or why the login is refused.
        /// </summary>
        public abstract PERMISSION_TYPE LogIn(LOGIN_PERMISSION_DATA_BYTE info, string password, out Account account);

        /// <summary>
        /// The client sent READY: push what it waits for.
        /// </summary>
        public abstract void OnReady(Connection connection);

        /// <summary>
        /// A command of a logged-in client; payload is the packet's data.
        /// </summary>
        public abstract void OnCommand(Connection connection, byte command, byte[] payload);

        /// <summary>
        /// The open connections.
        /// </summary>
        public List<Connection> Connections
        {
            get { lock (connections) { return new List<Connection>(connections); } }
        }

        /// <summary>
        /// Port 0 takes a free port.
        /// </summary>
        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Parse(StandInServers.Address), port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread thread = new Thread(AcceptLoop);
            thread.IsBackground = true;
            thread.Name = GetType().Name + " accept";
            thread.Start();
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Stop();
            }
            foreach (Connection connection in Connections)
            {
                connection.Close();
            }
        }

        internal void Remove(Connection connection)
        {
            bool removed;
            lock (connections)
            {
                removed = connections.Remove(connection);
            }
            if (removed)
            {
                OnClosed(connection);
            }
        }

        /// <summary>
        /// A connection has closed, from either end.
        /// </summary>
        protected virtual void OnClosed(Connection connection)
        {
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    Socket socket = listener.AcceptSocket();
                    socket.NoDelay = true;
                    Connection connection = new Connection(this, socket);
                    lock (connections)
                    {
                        connections.Add(connection);
                    }
                    connection.Start();
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
