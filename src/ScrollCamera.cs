/*
 * Each time the component is enabled, drops the assigned camera to height zero, keeping x and z.
 */
using UnityEngine;

[System.Serializable]
public class ScrollCamera : MonoBehaviour {
	
	 public Camera cam;

	 public void OnEnable() {

		Vector3 position = cam.transform.position;
		position.y = 0 ;
		cam.transform.position = position;
	}
	
}
