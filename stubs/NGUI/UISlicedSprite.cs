// Stand-in for NGUI 2's UISlicedSprite: a nine-sliced sprite; here a UISprite like any other.
public class UISlicedSprite : UISprite
{
}
