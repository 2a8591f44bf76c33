/*
 * On wake, spawns one copy of s1 at height 10 and one copy of s2 at the origin.
 */
using UnityEngine;

public class anim : MonoBehaviour 
{
	public GameObject s1;
	public GameObject s2;

	public virtual void Awake()
	{
		Instantiate(s1, new Vector3(0,10,0), Quaternion.identity);
		Instantiate(s2, Vector3.zero, Quaternion.identity);
	}
}
