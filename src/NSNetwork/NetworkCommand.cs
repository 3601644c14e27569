namespace NSNetwork
{
	/// <summary>
	/// Connection index that ConnectInterface.SendData takes: the same numbers as _Transmitter_Index_.
	/// </summary>
	public enum ConnerctionType
	{
		Login = 0,
		Central = 1,
	}

	/// <summary>
	/// Client requests to the central server, by the numbers of C2CEN: 12 asks for the lobby (game
	/// server) information, 16 carries the login data to enter the game.
	/// </summary>
	public enum G2S
	{
		G2S_REQUEST_DERIVE_LIST_AUTO = 12,
		G2S_ENTER_GAME = 16,
	}

	/// <summary>
	/// PROTOCOL_CMD of the C_REQUEST_DATA sent with G2S_REQUEST_DERIVE_LIST_AUTO.
	/// </summary>
	public enum RequestCommand
	{
		REQUEST_AUTO_DERIVE_LIST = 6,
	}

	/// <summary>
	/// FINISH of the CEN2C_CREARE_PLAYER_ACK reply. Constants rather than an enum, because they are
	/// case labels of a switch on a byte. 0 is no result, so a zeroed reply is not a success.
	/// </summary>
	public class CEN2C_CREATE_PLAYER_FINISH
	{
		public const byte FINISH_OK = 1;
		/// <summary>
		/// The nickname is taken.
		/// </summary>
		public const byte FINISH_UPLOAD_ERROR = 2;
	}
}
