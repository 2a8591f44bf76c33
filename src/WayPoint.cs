/*
 * Holds waypoint links and per-point flags as inspector data and has no behaviour of its own.
 */
using UnityEngine;



public class WayPoint : MonoBehaviour 
{

	public Transform[] nextWayPoint;
	public Transform leftWayPoint;
	public Transform rightWayPoint;

	public bool BLACKMATTER = true, absorb, twoWay, moreAbsorb;
	public bool main = true,Y_WayPoint;
}
