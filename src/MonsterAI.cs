/*
 * Moves a monster along z toward an end point while tracking a target's x position, plays its
 * animation and a looping sound, and deactivates it near the end. setStart places it, setEnd
 * starts the run, and RemoveMonster stops it.
 */
using UnityEngine;
using System.Collections;// To use IEnumerator
using System.Collections.Generic;// To use List
using System;// To use [Serializable]

[Serializable]
public class MonsterAI : MonoBehaviour {
	public Animation     animationTarget;
	public  string           currentAnim;
	public  Vector3 startMarker;
	public  Vector3 endMarker;
	private float StartZ, EndZ;
	public  float speed = 1.0f;
	private float startTime;
	private float journeyLength;
	
	public Transform Target;
	
	private bool isAnimate;

	private	GameObject Audio = null;
	
	public	 void OnEnable(){
			Audio 			= GameObject.Find("AudioController");
		isAnimate 		= false;
		
		// The clip named by currentAnim must exist on animationTarget.
		animationTarget[currentAnim].speed = 0.6f;
	}

    public	void stopAnim(){
		Debug.Log("Stop Anim");
		isAnimate = false;
		animationTarget.Stop(currentAnim);
	}

    public  void  Update (){
		if (isAnimate){
			
			animationTarget.Play(currentAnim);
			
			Vector3 pos = transform.position;
			// Each frame covers a fraction 0.18 times deltaTime of the remaining z distance; at 60
			// frames per second that is about 0.3 percent.
			pos.z 								= Mathf.Lerp(transform.position.z,EndZ,0.18f*Time.deltaTime);
			transform.position 					= pos;
			
			// With a zero frame time the lerp above would not move, so a fixed 30 percent step is
			// used instead.
			if (Time.deltaTime == 0) {
				pos.z 							= Mathf.Lerp(transform.position.z,EndZ,0.3f);
				transform.position 				= pos;
			}
			
			pos 								= transform.position;
			// The x follows Target with a fraction of 4 times deltaTime of the gap.
			pos.x								= Mathf.Lerp(transform.position.x,Target.position.x,4*Time.deltaTime);
			transform.position 					= pos;
			Debug.Log("Monster distance : " + Mathf.Abs(transform.position.z-EndZ));
			// The monster is removed once it has come within 5 units of EndZ on z.
			if (Mathf.Abs(transform.position.z-EndZ) < 5) 
				RemoveMonster();
		}
	}

	public	void setStart(Vector3 startPoint){
		startMarker 		= startPoint;		
		transform.position 	= startPoint;
		StartZ = startPoint.z;
	}

	/// <summary>
	/// Call after setStart, since journeyLength uses startMarker, and after OnEnable has found the
	/// audio object.
	/// </summary>
	public  void setEnd(Vector3 endPoint){
		endMarker 	= endPoint;
		EndZ 		= endPoint.z;				
		startTime 	= Time.time;
		isAnimate 	= true;

		Audio.SendMessage("Play", "monsterSFX");

		journeyLength = Vector3.Distance(startMarker, endMarker);
	}
	
	/// <summary>
	/// Clears isAnimate before deactivating, so Update stops moving and animating.
	/// </summary>
	public 	void RemoveMonster(){
		isAnimate = false;
		Audio.SendMessage("Stop", "monsterSFX");
		gameObject.active = false;
	}

}
