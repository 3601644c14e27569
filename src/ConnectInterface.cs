using UnityEngine;

/// <summary>
/// Index of each server connection in ConnectInterface.
/// </summary>
public enum _Transmitter_Index_
{
	LOGIN_INDEX = 0,
	CENTRAL_INDEX = 1,
	GAME_INDEX = 2,
}

/// <summary>
/// Routes the traffic of the three server connections by index (0 login, 1 central, 2 game): the
/// commands and disconnects a connector reports go to the handlers registered under its index, and
/// SendData goes to the connector registered under the index it is given. Registering again replaces
/// the earlier handler.
/// </summary>
public class ConnectInterface
{
	public delegate void OnCmdDelegate(byte command, byte[] content, short beginIdx);
	public delegate void OnDisconnectDelegate();
	public delegate DalverexStatus SendDtDelegate(byte command, byte[] data, ushort size);

	const int CONNECTION_COUNT = 3;

	private static ConnectInterface _Instance;
	public static ConnectInterface Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = new ConnectInterface();
			}
			return _Instance;
		}
	}

	private OnCmdDelegate[] m_OnCmd = new OnCmdDelegate[CONNECTION_COUNT];
	private OnDisconnectDelegate[] m_OnDisconnect = new OnDisconnectDelegate[CONNECTION_COUNT];
	private SendDtDelegate[] m_SendDt = new SendDtDelegate[CONNECTION_COUNT];

	public void ClearAllDelegate()
	{
		System.Array.Clear(m_OnCmd, 0, CONNECTION_COUNT);
		System.Array.Clear(m_OnDisconnect, 0, CONNECTION_COUNT);
		System.Array.Clear(m_SendDt, 0, CONNECTION_COUNT);
	}

	public void RegisterOnCmd(int index, OnCmdDelegate fn)
	{
		m_OnCmd[index] = fn;
	}

	public void RegisterOnDisconnect(int index, OnDisconnectDelegate fn)
	{
		m_OnDisconnect[index] = fn;
	}

	public void RegisterSendDt(int index, SendDtDelegate fn)
	{
		m_SendDt[index] = fn;
	}

	/// <summary>
	/// The payload of a received packet starts at NetworkConst.PACK_CMDSIZE_LEN.
	/// </summary>
	public void OnCommand(_Transmitter_Index_ index, byte command, byte[] content, ushort size)
	{
		OnCmdDelegate fn = m_OnCmd[(int)index];
		if (fn != null)
		{
			fn(command, content, NSNetwork.NetworkConst.PACK_CMDSIZE_LEN);
		}
	}

	public void OnDisconnect(_Transmitter_Index_ index)
	{
		OnDisconnectDelegate fn = m_OnDisconnect[(int)index];
		if (fn != null)
		{
			fn();
		}
	}

	/// <summary>
	/// The command goes out as one byte; the callers give it from byte enums and from ushort ones
	/// such as S2CSOCIAL.
	/// </summary>
	public void SendData(int serverType, int command, byte[] data, ushort size)
	{
		SendDtDelegate fn = m_SendDt[serverType];
		if (fn == null)
		{
			Debug.LogWarning("No connection " + serverType + " to send command " + command);
			return;
		}
		fn((byte)command, data, size);
	}
}
