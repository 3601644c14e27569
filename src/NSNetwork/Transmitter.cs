using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

namespace NSNetwork
{
	/// <summary>
	/// Where a Transmitter is in its connection.
	/// </summary>
	public enum TRANS_STATUS
	{
		/// <summary>
		/// Not connected: before Connect, and after LogOut, Disconnect, a refusal or a lost connection.
		/// </summary>
		TRANS_INIT = 0,
		/// <summary>
		/// The socket is connecting in the background.
		/// </summary>
		TRANS_CONNECTING,
		/// <summary>
		/// A connect failed; the next one starts when the reconnect interval has passed.
		/// </summary>
		TRANS_WAIT_RECONNECT,
		/// <summary>
		/// Connected; the login is sent and the server's answer is awaited.
		/// </summary>
		TRANS_LOGIN,
		/// <summary>
		/// The server allowed the login; waiting for CheckReadyCondition.
		/// </summary>
		TRANS_ALLOWED,
		/// <summary>
		/// Ready: commands flow both ways and keep-alives go out.
		/// </summary>
		TRANS_READY,
	}

	/// <summary>
	/// One connection to a server, driven by MainProcess from the game's Update. Connect opens the
	/// socket in the background; once it is open the login (PROTOCOL_CLIENT_LOGIN: _info's bytes, then
	/// the server type byte) goes out. The server answers PROTOCOL_SERVER_ALLOW: a PERMISSION_TYPE
	/// byte, then on PERMISSION_TYPE_OK the account's LOGIN_PERMISSION_DATA_BYTE, whose idx is kept in
	/// _info. Then PROTOCOL_CLIENT_READY goes out (when IsSendReadyToRemote) and OnReady follows (when
	/// CheckReadyCondition). While ready, PROTOCOL_CLIENT_ALIVE (ClientAlive.date, 8 bytes) goes out
	/// every KEEP_ALIVE_PULSE ms and the server echoes it; no answer within TIMEOUT_PULSE ms counts as
	/// a lost connection. PROTOCOL_CLIENT_LOGOUT (no payload) ends a session. Server commands from
	/// PROTOCOL_SERVER_BEGIN up go to OnCommand with the payload at PACK_CMDSIZE_LEN. A failed connect
	/// is tried again every reconnect interval while IsReconnectWhenFailConnet, else it counts as a
	/// lost connection; a lost connection goes to OnDisconnect. Times are real milliseconds.
	/// </summary>
	public abstract class Transmitter
	{
		public LOGIN_PERMISSION_DATA_BYTE _info;

		/// <summary>
		/// Failed connects, counted while IsReconnectWhenFailConnet; the callers reset it and stop
		/// calling MainProcess at 5.
		/// </summary>
		public int iReConnCount;

		protected bool IsReconnectWhenFailConnet;

		public TRANS_STATUS TRANS_STATUS { get; private set; }

		private Connector m_connector;
		private Task<NETWORK_MESSAGE> m_connectTask;
		/// <summary>
		/// Sends made while the socket is still connecting; they follow the login.
		/// </summary>
		private List<KeyValuePair<byte, byte[]>> m_pendingSends = new List<KeyValuePair<byte, byte[]>>();

		private string m_host;
		private ushort m_port;
		private bool m_isEncrypt;
		private byte m_serverType;
		private bool m_bNonBlock;
		private uint m_bufferSize;
		private int m_iTimeoutms;

		private int m_reconnectIntervalms;
		private long m_nextConnectTime;
		private long m_lastAliveSent;
		/// <summary>
		/// When the oldest unanswered keep-alive went out, or -1.
		/// </summary>
		private long m_aliveAwaitedSince = -1;

		private static readonly Stopwatch Clock = Stopwatch.StartNew();

		public abstract void HostInitialize();
		public abstract void OnAccessDenied(PERMISSION_TYPE type);
		public abstract void OnConnect();
		/// <summary>
		/// Fills _info before the login is sent.
		/// </summary>
		public abstract void LoginInformation();
		/// <summary>
		/// False stops handling the commands received in this MainProcess.
		/// </summary>
		public abstract bool OnCommand(byte command, byte[] content, ushort getSize);
		public abstract void OnDisconnect();
		public abstract bool IsSendReadyToRemote();
		public abstract bool CheckReadyCondition();
		public abstract void OnReady();

		public void SetReconnectInterval(int ms)
		{
			m_reconnectIntervalms = ms;
		}

		public void SetRemoteAddress(string ip, ushort port)
		{
			m_host = ip;
			m_port = port;
		}

		/// <summary>
		/// Drops any earlier connection and starts connecting to the remote address.
		/// </summary>
		public void Connect(bool isEncrypt, byte serverType, bool bNonBlock, uint bufferSize, int iTimeoutms)
		{
			m_isEncrypt = isEncrypt;
			m_serverType = serverType;
			m_bNonBlock = bNonBlock;
			m_bufferSize = bufferSize;
			m_iTimeoutms = iTimeoutms;
			Disconnect();
			StartConnect();
		}

		public void MainProcess()
		{
			switch (TRANS_STATUS)
			{
			case TRANS_STATUS.TRANS_CONNECTING:
				if (m_connectTask.IsCompleted)
				{
					ConnectDone(m_connectTask.IsCompletedSuccessfully ? m_connectTask.Result : NETWORK_MESSAGE.NETWORK_FAILED);
				}
				break;
			case TRANS_STATUS.TRANS_WAIT_RECONNECT:
				if (Now >= m_nextConnectTime)
				{
					StartConnect();
				}
				break;
			case TRANS_STATUS.TRANS_LOGIN:
			case TRANS_STATUS.TRANS_ALLOWED:
			case TRANS_STATUS.TRANS_READY:
				Receive();
				if (TRANS_STATUS == TRANS_STATUS.TRANS_ALLOWED && CheckReadyCondition())
				{
					TRANS_STATUS = TRANS_STATUS.TRANS_READY;
					m_lastAliveSent = Now;
					OnReady();
				}
				if (TRANS_STATUS == TRANS_STATUS.TRANS_READY)
				{
					KeepAlive();
				}
				break;
			}
		}

		public virtual DalverexStatus SendData(byte command, byte[] data_, ushort uslength)
		{
			if (TRANS_STATUS == TRANS_STATUS.TRANS_CONNECTING)
			{
				byte[] data = new byte[uslength];
				Array.Copy(data_, data, uslength);
				m_pendingSends.Add(new KeyValuePair<byte, byte[]>(command, data));
				return DalverexStatus.DALVEREX_SUCCESS;
			}
			return Send(command, data_, uslength);
		}

		/// <summary>
		/// Tells the server the session ends and closes the connection; OnDisconnect is not called.
		/// </summary>
		public void LogOut()
		{
			if (TRANS_STATUS >= TRANS_STATUS.TRANS_LOGIN)
			{
				Send((byte)PROTOCOL_CLIENT.PROTOCOL_CLIENT_LOGOUT, new byte[0], 0);
			}
			Disconnect();
		}

		/// <summary>
		/// Closes the connection, or stops connecting; OnDisconnect is not called.
		/// </summary>
		public void Disconnect()
		{
			if (m_connector != null)
			{
				Connector connector = m_connector;
				if (TRANS_STATUS == TRANS_STATUS.TRANS_CONNECTING)
				{
					// Start is still running on its own thread: close the socket once it is done.
					m_connectTask.ContinueWith(t => connector.Disconnect());
				}
				else
				{
					connector.Disconnect();
				}
				m_connector = null;
			}
			m_pendingSends.Clear();
			m_aliveAwaitedSince = -1;
			TRANS_STATUS = TRANS_STATUS.TRANS_INIT;
		}

		public bool CheckConnected()
		{
			return m_connector != null && TRANS_STATUS != TRANS_STATUS.TRANS_CONNECTING && m_connector.CheckConnected();
		}

		private static long Now
		{
			get { return Clock.ElapsedMilliseconds; }
		}

		private void StartConnect()
		{
			Connector connector = new Connector();
			string host = m_host;
			ushort port = m_port;
			uint bufferSize = m_bufferSize;
			bool isEncrypt = m_isEncrypt;
			bool bNonBlock = m_bNonBlock;
			int iTimeoutms = m_iTimeoutms;
			m_connector = connector;
			m_connectTask = Task.Run(() => connector.Start(host, port, bufferSize, isEncrypt, bNonBlock, iTimeoutms));
			TRANS_STATUS = TRANS_STATUS.TRANS_CONNECTING;
		}

		private void ConnectDone(NETWORK_MESSAGE result)
		{
			if (result != NETWORK_MESSAGE.NETWORK_OK)
			{
				m_connector = null;
				m_pendingSends.Clear();
				if (IsReconnectWhenFailConnet)
				{
					iReConnCount++;
					m_nextConnectTime = Now + m_reconnectIntervalms;
					TRANS_STATUS = TRANS_STATUS.TRANS_WAIT_RECONNECT;
				}
				else
				{
					TRANS_STATUS = TRANS_STATUS.TRANS_INIT;
					OnDisconnect();
				}
				return;
			}

			TRANS_STATUS = TRANS_STATUS.TRANS_LOGIN;
			OnConnect();
			LoginInformation();
			byte[] info = _info.GetBytes();
			byte[] login = new byte[info.Length + 1];
			info.CopyTo(login, 0);
			login[info.Length] = m_serverType;
			SendBase(PROTOCOL_CLIENT.PROTOCOL_CLIENT_LOGIN, login);

			List<KeyValuePair<byte, byte[]>> pending = new List<KeyValuePair<byte, byte[]>>(m_pendingSends);
			m_pendingSends.Clear();
			foreach (KeyValuePair<byte, byte[]> send in pending)
			{
				SendData(send.Key, send.Value, (ushort)send.Value.Length);
			}
		}

		/// <summary>
		/// Handles every whole packet received so far. A callback may log out or connect again, which
		/// replaces the connector and ends the loop.
		/// </summary>
		private void Receive()
		{
			Connector connector = m_connector;
			while (connector != null && connector == m_connector)
			{
				byte[] recv;
				ushort getSize = 0;
				DalverexStatus status = connector.ReceiveCMD(out recv, ref getSize);
				if (status == DalverexStatus.DALVEREX_EOF)
				{
					LoseConnection();
					return;
				}
				if (status != DalverexStatus.DALVEREX_SUCCESS)
				{
					return;
				}

				m_aliveAwaitedSince = -1;
				byte command = recv[0];
				if (command == (byte)PROTOCOL_SERVER.PROTOCOL_SERVER_ALLOW)
				{
					if (TRANS_STATUS == TRANS_STATUS.TRANS_LOGIN)
					{
						Allow(recv);
					}
				}
				else if (command >= (byte)PROTOCOL_SERVER.PROTOCOL_SERVER_BEGIN)
				{
					if (!OnCommand(command, recv, getSize))
					{
						return;
					}
				}
			}
		}

		private void Allow(byte[] recv)
		{
			PERMISSION_TYPE permission = (PERMISSION_TYPE)recv[NetworkConst.PACK_CMDSIZE_LEN];
			if (permission != PERMISSION_TYPE.PERMISSION_TYPE_OK)
			{
				Disconnect();
				OnAccessDenied(permission);
				return;
			}
			LOGIN_PERMISSION_DATA_BYTE granted = new LOGIN_PERMISSION_DATA_BYTE();
			granted.SetByte(recv, NetworkConst.PACK_CMDSIZE_LEN + 1);
			_info.idx = granted.idx;
			TRANS_STATUS = TRANS_STATUS.TRANS_ALLOWED;
			if (IsSendReadyToRemote())
			{
				SendBase(PROTOCOL_CLIENT.PROTOCOL_CLIENT_READY, new byte[0]);
			}
		}

		private void KeepAlive()
		{
			long now = Now;
			if (m_aliveAwaitedSince >= 0 && now - m_aliveAwaitedSince > NetworkConst.TIMEOUT_PULSE)
			{
				LoseConnection();
				return;
			}
			if (now - m_lastAliveSent >= NetworkConst.KEEP_ALIVE_PULSE)
			{
				m_lastAliveSent = now;
				if (m_aliveAwaitedSince < 0)
				{
					m_aliveAwaitedSince = now;
				}
				ClientAlive alive = new ClientAlive();
				alive.date = DateTime.Now.Ticks;
				SendBase(PROTOCOL_CLIENT.PROTOCOL_CLIENT_ALIVE, BitConverter.GetBytes(alive.date));
			}
		}

		private void SendBase(PROTOCOL_CLIENT command, byte[] payload)
		{
			if (Send((byte)command, payload, (ushort)payload.Length) != DalverexStatus.DALVEREX_SUCCESS)
			{
				LoseConnection();
			}
		}

		private DalverexStatus Send(byte command, byte[] data, ushort length)
		{
			if (m_connector == null || TRANS_STATUS < TRANS_STATUS.TRANS_LOGIN)
			{
				return DalverexStatus.DALVEREX_FAILED;
			}
			try
			{
				return m_connector.SendData(command, data, length);
			}
			catch (Exception)
			{
				return DalverexStatus.DALVEREX_FAILED;
			}
		}

		private void LoseConnection()
		{
			if (m_connector == null)
			{
				return;
			}
			Disconnect();
			OnDisconnect();
		}
	}
}
