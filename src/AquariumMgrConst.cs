/// <summary>
/// Groups fixed integer and float values for aquarium feeding, teaching stamps, cursor timing and
/// experience bars; as consts, they are compiled into every caller that uses them.
/// </summary>
public class AquariumMgrConst
{
	public const int AQUA_FEED_FALL_OUT = 620;

	public const int AQUA_TEACH_FIRST_STAMP = 24;

	public const int AQUA_TEACH_SECOND_STAMP = 5;

	public const int AQUA_TEACH_THIRD_STAMP = 6;

	public const float AQUA_CURSOR_ON_FISH_TIMER = 0.7f;

	public const int AQUA_FEED_RELEASE_POS_Y = 40;

	public const int AQUA_BYTE_MAX = 255;

	public const float AQUA_EXP_LAG_TIME = 0.2f;

	public const int AQUA_EXP_LAG_BAR_INTERVAL = 50;
}
