/// <summary>
/// The answer to a reward claim (SOCIAL2C_MOBILE_REWARD_RECEIVE_ACK), laid out as
/// tagReceiveResultData: the claimed reward's serial number and an ENUM_REWARD_RECEIVE_RESULT code.
/// </summary>
public class CReceiveResultData : CStructBase
{
	public enum EVALUE
	{
		REWARD_SERIAL_NO = 0,
		RECEIVE_RESULT_CODE = 1,
	}

	public CReceiveResultData()
	{
		Var((ushort)EVALUE.REWARD_SERIAL_NO, new UIntBytes());
		Var((ushort)EVALUE.RECEIVE_RESULT_CODE, new ByteBytes());
	}
}
