/*
 * Holds a start section and room for 16 section positions.
 */
using UnityEngine;

public class PointInData
{
	//接OPENSLIDE
	public byte StartSection;
	//OPENSLIDE關卡三個軌道的位置
	public Vector2[] SectionPoints;

	public  PointInData(){
		SectionPoints = new Vector2[16];
	}
}
