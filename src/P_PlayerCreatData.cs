/*
 * Declares the create-role packet layout: a 15-element ByteArray for the nickname, then ByteBytes
 * fields for sex and device, registered in Data order.
 */
using UnityEngine;

public class P_PlayerCreatData : CStructBase {

	public enum Data
	{
		Nickname = 0 ,
		Sex  = 1 ,
		Device  = 2 ,
	}

	public P_PlayerCreatData()
	{
		Var ((ushort)(int)Data.Nickname  ,new ByteArray(15));
		Var ((ushort)(int)Data.Sex  ,new ByteBytes());
		Var ((ushort)(int)Data.Device  ,new ByteBytes());
	}
}
