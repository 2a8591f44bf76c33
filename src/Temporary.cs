/*
 * On wake, places this object at a quarter of the screen height and counts its life down,
 * deactivating it when life reaches zero. On start, its flags choose whether to move the photon
 * object lower or to hide both the photon and the electron objects.
 */
using UnityEngine;

public class Temporary : MonoBehaviour 
{

	public float life = 5;
	public bool atomizer,electronizer, photonizer;
	public GameObject photon;
	public GameObject Electron;

	public float HalfHeight;

	public virtual void Update () 
	{

		life -= Time.deltaTime;
	
		if(life <= 0)
		{
			transform.gameObject.SetActiveRecursively(false);
		}

	}

	public virtual void Awake()
	{
		// Screen.height is an int, so this is integer division: a 1025-pixel screen gives 512, and
		// y then becomes 256.
		HalfHeight = (Screen.height/2);
		Vector3 pos = this.transform.localPosition;
		pos.y = (HalfHeight)/2;
		this.transform.localPosition = pos;

	
	}

	public virtual void Start()
	{
	
		// Start runs after Awake, so HalfHeight is already set; the photon goes to an eighth of
		// the screen height.
		if(electronizer == true && photon.active == true)
		{
			Vector3 photonPos = photon.transform.localPosition;
			photonPos.y = (HalfHeight)/4;
			photon.transform.localPosition = photonPos;
	
		}

		if (atomizer)
		{
		
			photon.SetActiveRecursively(false);
			Electron.SetActiveRecursively(false);
		}

	}

	public virtual void OnGUI()
	{
		GUI.color = new Color(1,1,1,0.5f);

	


	}
}
