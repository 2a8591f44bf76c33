/*
 * Drives a follow camera that trails the current target, easing yaw and height each LateUpdate.
 * switchTarget clears the target and starts a timed straight move toward target2 while looking at
 * target1; a second call restores target1. Reposition puts the camera a set distance behind
 * target1 on z and pauses following until resumeFollow. Shake jitters position and rotation around
 * a saved pose in Update. BlueFunction toggles a mode in which FixedUpdate steps a yaw offset and
 * the height.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {

	public  Transform target1;
	public  Transform target2;
	/// <summary>
	/// Null during a switchTarget transit; LateUpdate uses this to choose the transit branch.
	/// </summary>
	private  Transform target;
	public  float distance = 13.0f;
	public  float height = 5.0f;
	public  float heightDamping = 2.0f;
	public  float rotationDamping = 3.0f;
	
	 private Vector3 startMarker;
	private float journeyLength ;
 	private float startTime;
 	private float speed = 10.0f;
	/// <summary>
	/// Subtracted from the target's yaw, so the camera settles that many degrees around from
	/// directly behind.
	/// </summary>
	private int BlueAngle;
 	private float startDist = 13;
 	private float endDist = 14;
 	private bool condAngle;
 	
 	// for shake
 	public Vector3 originPosition;
 	public Quaternion originRotation;
 	public float shake_decay;
 	public float shake_intensity;
 	
 	public bool follow = true; // for follow or not follow
	
	public void Start (){
		
		target = target1;
	}
	
	public void Reposition () {
		
		Debug.Log("repsotion");
		
		// Reads target1, since target is null while a switchTarget transit runs.
		Vector3 position = transform.position;
		position.z = target1.position.z - distance;
		transform.position = position;
		
		TapControl TapControlScript = (TapControl)target1.root.GetComponent("TapControl") ;
		// When the TapControl flag is set, x is also zeroed and the flag cleared, so the reset
		// happens once.
		if(TapControlScript.resetCond ){
			Vector3 resetPosition = transform.position;
			resetPosition.x = 0;
			transform.position = resetPosition;
			TapControlScript.resetCond = false;
		}
		
		follow = false; // stop follow
		
	}
	
	public void resumeFollow () {
		
		follow = true;
		
	}
	
	public void Shake () {
		
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = .025f;
		shake_decay = 0.002f;
		
		
	}
	
	public void Update () { 
		if(shake_intensity > 0){
			// Intensity drops by shake_decay each frame: from .025 by .002 the shake lasts about
			// 13 frames.
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(
							originRotation.x + Random.Range(-shake_intensity,shake_intensity) * .8f,
							originRotation.y + Random.Range(-shake_intensity,shake_intensity) * .8f,
						 	originRotation.z + Random.Range(-shake_intensity,shake_intensity) * .8f,
						  	originRotation.w + Random.Range(-shake_intensity,shake_intensity) * .8f);
			shake_intensity -= shake_decay;
		}
		
	}

	public void LateUpdate () {
		// Only follow the target if it exists
		if(follow == true){
			if (!target) {
				
				// Lerp clamps the fraction at 1, so the camera then stays on target2; for example,
				// 20 units at speed 10 arrives after 2 seconds.
				float distCovered = (Time.time - startTime) * speed;
				float fracJourney = distCovered / journeyLength;
				transform.position = Vector3.Lerp(startMarker, target2.position, fracJourney);
				transform.LookAt(target1);
				
			} else {	
			
				float wantedRotationAngle = target.eulerAngles.y;
				float wantedHeight = target.position.y + height;
			
				float currentRotationAngle = transform.eulerAngles.y;
				
				float currentHeight = transform.position.y;
				
				// Damping times deltaTime is the share of the remaining gap closed per frame, e.g.
				// 3 × 0.02 = 6 percent at 50 fps.
				currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle - BlueAngle, rotationDamping * Time.deltaTime);			
				
				currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
				
			
				Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
					
				// Places the camera distance units behind the target along the eased yaw, then
				// replaces only y with the eased height.
				transform.position = target.position; 
				transform.position -= currentRotation * Vector3.forward * distance;
				Vector3 position = transform.position;
				position.y = currentHeight;
				transform.position = position;
	
				transform.LookAt (target);
				
				// Distance eases toward endDist, 14 normally or 22 in BlueFunction mode.
				distance = Mathf.Lerp(distance, endDist, Time.deltaTime);
			}
		}
	}
	
	public void FixedUpdate () {
		
		if(condAngle){
			// Per fixed step the angle climbs one degree up to 360; height rises 0.1 while the
			// angle is at most 180, then falls 0.1 per step until it is no longer above 6.
			if(BlueAngle < 360)
				BlueAngle += 1;
				
					
			if(BlueAngle <= 180 )
				height += 0.1f;
			else if(height > 6 )
				height -= 0.1f;
		}
			
	}
	
	public void enableScript () {
		this.enabled = true;
	}
	
	
	public void switchTarget () {
		
		// A call during a transit, with target null, takes the else branch and returns to target1.
		if( target == target1) {
		
			target = null;
			startMarker = transform.position;
			startTime = Time.time;
			
			journeyLength = Vector3.Distance(startMarker, target2.position);
						
		
		}else{
			target = target1;
		}
			
	}

	public void BlueFunction() {
		// Each call flips the mode and resets height to 6; entering starts the offset at 70 and
		// aims for distance 22, while leaving restores 0 and 14.
		height = 6;
		if( !condAngle){
			BlueAngle = 70;
			endDist = 22;
			condAngle = true;
		
		}else {
			BlueAngle = 0;
			endDist = 14;
			condAngle = false;
		}
	
		
	} 	
}
