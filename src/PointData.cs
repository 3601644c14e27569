/*
 * Holds one decoded chart entry for one difficulty, as filled by DianDianCsv.
 */
using UnityEngine;

public class PointData
{
	public int index;
	public float timing;
	public bool SectionHead;
	public ePointCodeType pointcode;
}
