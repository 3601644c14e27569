/// <summary>
/// The ten guestbook slots of the guestbook reply.
/// </summary>
public class tagAQUARIUM_GUESTBOOK_ACK
{
	public AQUARIUM_GUESTBOOK_BASIC_BYTE[] tGuestBookData = new AQUARIUM_GUESTBOOK_BASIC_BYTE[10];
}
