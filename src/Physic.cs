/*
 * Once the object's height reaches 2 or less, sets its vertical velocity to 0.01 one time; cond
 * stays false afterwards, so this never repeats.
 */
using UnityEngine;
using System.Collections;// To use IEnumerator
using System.Collections.Generic;// To use List
using System;// To use [Serializable]

[Serializable]
public class Physic : MonoBehaviour {
	
	private int targetHeight = 2;
	private bool cond = true;
	
    public  void  Start (){
		
	}

    public  void  Update (){
		 if (transform.position.y <= targetHeight & cond)
		 {
		 	Debug.Log("sss");
		 	cond = false;
		 	Vector3 vel = rigidbody.velocity;
		 	vel.y =  0.01f;
		 	rigidbody.velocity = vel;
		 }
	}
}
