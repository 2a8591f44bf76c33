/*
 * Holds one track block's waypoints and traps, plus a heading shared by all blocks. Direct stores
 * the heading as integers in static fields; ResetDirect restores the forward default (0, 1).
 * setTraps moves a named shared trap onto this block and activates one random local trap, and
 * removeTraps turns the local traps off.
 */
using UnityEngine;
using System;

public class Block : MonoBehaviour {
	[NonSerialized]
	public static int directX;
	[NonSerialized]
	public static int directZ = 1;
	
	public Transform TargetWayPoint;
	public Transform LeftWayPoint;
	public Transform RightWayPoint;
	
	[NonSerialized]
	private static int BlockType=0;
	public Transform Trap;
	
	public Transform[] Traps;
	
	public Transform MainWayPoint;
	

	public Transform startMonster;
	public Transform endMonster;
	
	public GameObject ObstacleTraps;
	
	public virtual void Direct (float dx, float dz){
		// Casting truncates toward zero, so 0.7 becomes 0 and -0.7 also becomes 0.
		directX = (int)dx;
		directZ = (int)dz;
	}
	
	public static void ResetDirect (){
		directX=0;
		directZ=1;
	}
	
	public virtual void setTraps (){
		if (Trap)
		{
			// A static counter cycles through Trap0, Trap1 and Trap2 across all blocks, wrapping
			// after 2.
			GameObject.Find("Trap" + BlockType).transform.position = Trap.position;
			BlockType++;
			if (BlockType==3)
				BlockType=0;
		}
		if (Traps.Length > 0)
		{
			int index = UnityEngine.Random.Range(0,Traps.Length);
			Traps[index].parent.gameObject.active = true;
			Traps[index].gameObject.SetActiveRecursively(true);
		}
	}
	
	public virtual void removeTraps (){
		for (int i=0; i<Traps.Length; i++)
			Traps[i].gameObject.SetActiveRecursively(false);
	}
}
