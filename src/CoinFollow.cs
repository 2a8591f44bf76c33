/*
 * Animates a coin. On enable, it takes a rotation whose Y angle steps 15 degrees per coin through
 * a shared static counter; it can also spin in place. AnimateCoin sets a target object, and Update
 * then shrinks the coin and moves it toward a point 2 units above that target. When the coin is
 * close, it tells the target to stop the coin sound, and resetCoin deactivates it.
 */
using UnityEngine;
using System;

public class CoinFollow : MonoBehaviour {
	private Transform	startMarker;
	public GameObject	endMarker;
	public float speed = 1.0f;
	// Time when the movement started.
	
	private float startTime;
	
	// Total distance between the markers.
	
	private float journeyLength;
	public float smooth = 5.0f;
	
	public bool Animate = false;
	
	public Vector3 MinimizeSize;
	public float MinSize;
	public int fracJourney = 2;
	public Vector3  pos;
	private float myRotationSpeed = 4;
	public bool isRotateY;
	
	[NonSerialized]
	public static float angleY;
	
	public virtual void OnEnable ()
	{
		
		startTime = Time.time;
		startMarker = transform;
		MinimizeSize = new Vector3(-0.0001f, -0.0001f, -0.0001f);
		MinSize=0.02f;
		pos = new Vector3(0, 2, 0);
		Animate=false;
		fracJourney=2;
		
		angleY+=15;
		// Wrapping at 360 cycles through 24 distinct angles.
		if (angleY >= 360)
			angleY=0;
		
		Vector3 euler = new Vector3(90, angleY, 0);
		Quaternion rotation = transform.rotation;
		rotation.eulerAngles = euler;
		transform.rotation = rotation;
	}
	
	public virtual void Update (){
		if (Animate)
		{
			// Scale shrinks by 0.0001 per axis per frame until x is no longer above MinSize.
			if (transform.localScale.x > MinSize)
				transform.localScale += MinimizeSize;
			if (transform.position.z >= endMarker.transform.position.z)
				fracJourney = 10;
			pos = endMarker.transform.position + new Vector3(0, 2, 0);
			// startMarker is this transform, so each frame covers a fixed fraction of the
			// remaining gap. fracJourney 2 at 60 fps covers about 3%, raised to 10 (about 17%)
			// once the coin is at or past the target in z.
			transform.position = Vector3.Lerp(startMarker.position, pos, fracJourney * Time.deltaTime);
			if ( Vector3.Distance(startMarker.position, pos) < 0.2f)
			{
				endMarker.transform.SendMessage("stopCoinAudio");
				resetCoin();
			}
		}
		
		if (isRotateY)
			transform.RotateAroundLocal(Vector3.up, myRotationSpeed* Time.deltaTime);
	}
	
	public virtual void AnimateCoin (GameObject prof){
		Animate = true;
		endMarker = prof;
		// Calculate the journey length.
		journeyLength = Vector3.Distance(startMarker.position, endMarker.transform.position);
	}
	
	public virtual void resetCoin (){
		Animate=false;
		fracJourney=2;
		endMarker=null;
		Quaternion rotation = transform.rotation;
		Vector3 euler = rotation.eulerAngles;
		euler.x = 90;
		rotation.eulerAngles = euler;
		transform.rotation = rotation;
		gameObject.active = false;
	}
}
