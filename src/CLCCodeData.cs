/// <summary>
/// A fresh session key for the sign-in platform (SOCIAL2C_MOBILE_LCCODE_GENERATE_ACK): field 0 is
/// the key as zero-padded text in a fixed buffer, of which the client reads up to 255 bytes.
/// </summary>
public class CLCCodeData : CStructBase
{
	private const int LC_CODE_LENGTH = 256;

	public enum EVALUE
	{
		LC_CODE = 0,
	}

	public CLCCodeData()
	{
		Var((ushort)EVALUE.LC_CODE, new ByteArray(LC_CODE_LENGTH));
	}
}
