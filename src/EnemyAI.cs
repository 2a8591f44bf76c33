/*
 * Moves an enemy toward its current target marker and switches that target through SetEnemyPos, a
 * coroutine that only runs when passed to StartCoroutine. A pos1 request hides the two children,
 * and a pos2 request shows them and advances to pos3 once the enemy is already near pos2. A pos3
 * request enables the box collider, and returnBack sends an unattended pos2 back to pos1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyAI : MonoBehaviour {
private Transform startMarker;
public GameObject endMarker;
private BoxCollider boxCollider;
public float speed = 1.0F;
private float startTime;
private float journeyLength;
public GameObject pos1;
 public GameObject pos2;
public GameObject pos3;
public float smooth=5;
public bool Animate;
public Vector3 MinimizeSize;
public float MinSize ;
public int fracJourney =1;
public Vector3 pos;
private int trips;
public GameObject child1;
 public GameObject child2;

public virtual void Start () {
		startTime = Time.time;
		// This holds the transform itself, so startMarker.position always reads the current
		// position.
		startMarker = transform;
		MinSize=0.02f;
		pos = new Vector3(0,2,0);
		boxCollider = this.GetComponent<BoxCollider>();
	}

public virtual void Update () {
		transform.LookAt(pos);
 		
		Vector3 rotation = transform.eulerAngles;
		// Zeroing the yaw after LookAt keeps only the pitch and roll toward pos.
		rotation.y = 0;
		transform.eulerAngles = rotation;
		// Each frame closes fracJourney times deltaTime of the remaining gap, for example about
		// 1/60 of it at 60 fps with fracJourney 1, so movement slows near the marker.
		transform.position = Vector3.Lerp(startMarker.position, endMarker.transform.position, fracJourney * Time.deltaTime);
	
	}

public virtual IEnumerator SetEnemyPos (string pos) {
	switch (pos){
		case "pos1" : endMarker = pos1;
		yield return new WaitForSeconds(2);
		child1.SetActiveRecursively(false);
			child2.SetActiveRecursively(false);
		break;
		
		case "pos2" :  
		child1.SetActiveRecursively(true);
			child2.SetActiveRecursively(true);
		if(endMarker != pos3)
		{
			if(endMarker == pos2 && Mathf.Abs(startMarker.position.z - pos2.transform.position.z)< 0.4f )
			{
				endMarker = pos3;
				print("dddddddddddd");
				boxCollider.enabled =true;
			}
			else{
				endMarker = pos2;
				// Pre-incrementing trips tags this timer, so every earlier returnBack sees a newer
				// count and does nothing.
				StartCoroutine(returnBack(++trips));
			}
		}
		break;
		case "pos3" : print("ssssssssssssssss"); 
		boxCollider.enabled =true;
		endMarker= pos3;
		break;
		}
	}

public virtual IEnumerator returnBack(int trip)  {
		yield return new WaitForSeconds(15);
		// 15 seconds after the last pos2 request the enemy falls back to pos1, unless it has
		// reached the pos3 stage.
		if(endMarker != pos3 && trip == trips)
		StartCoroutine(SetEnemyPos("pos1"));
	}

}
