/*
 * Flies the child camera toward the professor, then hands control to smooth following. Each frame,
 * Update turns the camera toward the target. While move_Camera is set, it also moves the camera up
 * and forward. Once within 25 units, it enables SmoothFollow at the current distance, starts the
 * professor's run state and disables itself.
 */
using UnityEngine;

public class AnimateCamera : MonoBehaviour {
    public Transform targetObj;
    public Transform TheCamera;
	private float dist;
	public bool runScript = true;
	public SmoothFollow SmoothFollowScript;
	public MotionBlur MotionBlurScript;
	public TapControl tapControlScript;
	
	public bool move_Camera;
	
	//------------------Initialize
	public virtual void Awake (){
		TheCamera = transform.FindChild("Main Camera");
		SmoothFollowScript = (SmoothFollow)TheCamera.GetComponent("SmoothFollow");
		MotionBlurScript = (MotionBlur)TheCamera.GetComponent("MotionBlur");
		targetObj=GameObject.Find("professor").transform;
		tapControlScript = (TapControl)targetObj.GetComponent("TapControl");
	}
	
	public virtual void Update (){
		LookAt(TheCamera,targetObj);
		moveCameraToPlayer();
	}
	
	public virtual void moveCameraToPlayer (){
        if (move_Camera)
            TheCamera.Translate(0, 2*Time.deltaTime,10*Time.deltaTime);
		dist=Vector3.Distance(targetObj.position,TheCamera.position);
		// Vector3.Distance is never negative, so Abs changes nothing. Disabling this component at
		// the end stops both Update steps for good.
		if (Mathf.Abs(dist)<25){
			move_Camera=false;
			SmoothFollowScript.enabled = true;
			SmoothFollowScript.distance = dist;
			tapControlScript.ChangeState_Idle_Run();
			enabled = false;
		}
	}
	
	public virtual void LookAt (Transform viewer, Transform target){
		Vector3 vec = target.position - viewer.position;
           Quaternion rotation = Quaternion.LookRotation(vec, Vector3.up);
            // The Slerp factor deltaTime*10 eases the turn: at 60 fps, each frame covers about a
            // sixth of the remaining angle.
            viewer.rotation = Quaternion.Slerp(viewer.rotation, rotation,Time.deltaTime*10);
	}
}
