/*
 * Logs lifecycle events. Setting timeScale to 0 on start freezes scaled time, so
 * Time.deltaTime-driven movement stops.
 */
using UnityEngine;

public class testAwake : MonoBehaviour 
{
	public virtual void Awake()
	{
		
		Debug.Log("sss");
	}
	
	public virtual void OnEnable()
	{
		
		Debug.Log("enable");
	}
	

	public virtual void Start () 
	{
		Time.timeScale = 0;
	}
	
	public virtual void OnApplicationPause()
	{
		
		Debug.Log("pause");
	}

	
	public virtual void Update () {
	
	}
}
