/*
 * Moves the object left and right at 4 units per second, reversing once local x goes past 5 or
 * below -5.
 */
using UnityEngine;

public class MoveLand : MonoBehaviour {

	public bool moveRight = false;

    public  void  Start (){
		
	}

    public  void  Update (){
			if(moveRight){
				if(transform.localPosition.x>5){
					moveRight = false;
				}
				transform.Translate(4f*Time.deltaTime,0,0);
			}else{
				if(transform.localPosition.x<-5){
					moveRight = true;
				}
				transform.Translate(-4f*Time.deltaTime,0,0);
			}
	}
}
