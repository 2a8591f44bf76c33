using UnityEngine;

/// <summary>
/// The coin panel's offer of free atoms for an ad, shown while one is ready and not yet used today.
/// </summary>
public class AdsOffer : MonoBehaviour {
	public GameObject freeAtoms;
	
	public void AdsIsReady(bool ready){
		freeAtoms.SetActiveRecursively(ready);
	}
}
