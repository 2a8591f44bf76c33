/*
 * Spins the object 200 degrees per second about world up, only while rendered.
 */
using UnityEngine;

[System.Serializable]
public class RotateCoin : MonoBehaviour {
 
 public void Update () {
       if (transform.renderer.enabled) {
          transform.Rotate(Vector3.up * 200 * Time.deltaTime, Space.World);
       }
    }
}
