/*
 * Counts life seconds down, then sends disableGameObject to each listed object, restores the timer
 * and deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class WaitSeconds : MonoBehaviour 
{
	public float life = 5;
	private float temp;
	public Transform[] objs;
	public virtual void Start () 
	{
		// Keeps the first value, so a reactivated object counts the full time again.
		temp = life;
	}
	
	public virtual void Update () 
	{

		life -= Time.deltaTime;
	
		if(life <= 0)
		{
			life = temp;
			for(int i=0; i<objs.Length; i++)
			{
				objs[i].gameObject.SendMessage("disableGameObject");
			}
			transform.gameObject.SetActiveRecursively(false);
		}

	}
}
