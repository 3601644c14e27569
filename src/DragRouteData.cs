/*
 * Holds one drag route: fixed arrays with room for 20 route points and turn types and 15 move
 * vectors, plus byte counts of the entries in use.
 */
using UnityEngine;

public class DragRouteData
{
	//路徑點的總數
	public byte RoutePointNum;
	//路徑的好幾個點
	public Vector2[] RoutePoints;
	//轉折點數量
	public byte TurnPointNum;
	//轉折點的折數
	public byte[] PointType;
	//拉繪製各轉折點的位移量
	public Vector2[] MoveVector;
	//所在的Slide
	public byte StartSection;
	public byte EndSection;

	public DragRouteData(){
		RoutePoints = new Vector2[20];
		PointType = new byte[20];
		MoveVector = new Vector2[15];
	}
}
