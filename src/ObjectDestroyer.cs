using UnityEngine;
using System.Collections;// To use IEnumerator
using System.Collections.Generic;// To use List
using System;// To use [Serializable]

[Serializable]
public class ObjectDestroyer : MonoBehaviour {

    /// <summary>
    /// Objects without the Coin tag are ignored. Coins are deactivated, not destroyed, so they can
    /// be enabled again.
    /// </summary>
    public void OnTriggerEnter(Collider other) {

		// Deactivate coins that enter the trigger
		if (other.gameObject.CompareTag("Coin")) {
			other.gameObject.active = false;		
		}
    }

}
