/*
 * Each frame in which the y tilt exceeds 0.2, moves the object by the gyroscope rotation rate,
 * capped at unit length, times speed per second.
 */
using UnityEngine;

public class sensor : MonoBehaviour 
{
	public float speed = 10;
	
	
	public virtual void Update ()
	{
		Vector3 dir =Vector3.zero;
		
		Debug.Log(Input.isGyroAvailable);
		
		Debug.Log(Input.gyro.enabled);
		
		dir = Input.gyro.rotationRate;
		
		Debug.Log(dir.x);
		
		if(Mathf.Abs(Input.acceleration.y) > 0.2f)
		
		{
			
		   // Example: a rate of (3,4,0) becomes (0.6,0.8,0).
		   if(dir.sqrMagnitude > 1)	
		      dir.Normalize();
		
		   dir *= Time.deltaTime;
		
		   transform.Translate(dir * speed);
			
		}
		
	}
}
