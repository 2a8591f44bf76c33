/*
 * A component whose destroyObject call destroys the game object it is attached to.
 */
using UnityEngine;
using ArabicSupport;

[System.Serializable]
public class DestroyObject : MonoBehaviour {
public virtual void Start () {

}

public virtual void Update () {

}

public virtual void destroyObject () {
		Destroy(gameObject);

	}

}
