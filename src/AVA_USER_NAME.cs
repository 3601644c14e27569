/// <summary>
/// A player's name record; CAvatarNode holds one (never set).
/// </summary>
public class AVA_USER_NAME
{
}
