// Stand-in for NGUI 2's UITexture: a widget drawing a whole texture; the game only fetches it.
public class UITexture : UIWidget
{
}
