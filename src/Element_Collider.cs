/*
 * Runs a timer, started from gameResources.Coin_Time, that counts down each frame unless
 * condNotFall is set. When the timer runs out, it sends notCoinFunction to target, deactivates its
 * own object and resets. Coin-tagged colliders it enters are sent AnimateCoin with target.
 */
using UnityEngine;

[System.Serializable]
public class Element_Collider : MonoBehaviour {
public float Duration;
private float reset;
private bool condNotFall;
public GameObject target;

public Element_Collider () {
Duration = gameResources.Coin_Time;
		reset=Duration;
	}

public virtual void Update () {
		if(!condNotFall)waitTime();
	}

public virtual void OnTriggerEnter (Collider other){
	if (other.gameObject.CompareTag("Coin")) {
					other.SendMessage("AnimateCoin",target);
					}
	}

public virtual void setCondNotFall (bool cond){
condNotFall=cond;
	// Clearing the flag zeroes Duration, so the next Update expires the timer at once.
	if(!cond) 	Duration =0;
	}

public virtual void waitTime() {
		Duration -= Time.deltaTime;	
		
		if (Duration <= 0 ) {
		
			target.SendMessage("notCoinFunction");
			transform.gameObject.active =false;
			Duration = reset;
		}		
	}

}
