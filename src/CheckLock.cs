/*
 * Once the first value read by readFile reaches 1000, hides the lock child and sends
 * changeHoverColor.
 */
using UnityEngine;


public class CheckLock : MonoBehaviour {
	public int readPoints=0;
	private readonly int limit;
	
	public CheckLock ()
	{
		limit=1000;
	}
	
	public virtual void Awake ()
	{
		readPoints = GameObject.Find("Readfile").GetComponent<readFile>().Data[0];
		if (readPoints>=limit)
		{
			transform.FindChild("lock").active=false;
			SendMessage("changeHoverColor");
		}
	}
}
