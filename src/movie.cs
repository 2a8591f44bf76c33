/*
 * The first time this scene starts in a run, plays the intro movie fullscreen, cancellable by
 * input. On every start it then shows the intro bar and starts the menu music. goLoading acts only
 * on its first call after doPlay: it disables the UI camera, plays a sound and sends StartLoading
 * to this object.
 */
using UnityEngine;

public class movie : MonoBehaviour 
{
	
	GameObject Audio;
	/// <summary>
	/// Because this is static, it stays false when the scene loads again, so the movie plays only
	/// once per run.
	/// </summary>
	private static bool playOnce = true;
	private bool Once;
	
	public GameObject introBar;
	public UICamera uiCamera;
	
	
	public virtual void Awake()
    {
	    // Prevent iOS devices from sleeping during video playback
	    iPhoneSettings.screenCanDarken = false;
	    Screen.sleepTimeout = SleepTimeout.NeverSleep;

	    Debug.Log("All Done!");
	}

	public virtual void Start () 
	{
		if (playOnce)
		{
		    Handheld.PlayFullScreenMovie(
		        "1stTrack.mp4", 
		        Color.black,
		        FullScreenMovieControlMode.CancelOnInput,
		        FullScreenMovieScalingMode.Fill);

			playOnce = false;
		}
		
		
		doPlay();
	}
	
	//skip
	public virtual void goLoading()
	{
		
		// doPlay sets Once and the first call here clears it, so repeated calls and calls made
		// before doPlay do nothing.
		if(Once == true)
		{
			uiCamera.enabled = false;			
			Once = false;
			// Audio is assigned in doPlay, which Start calls, so goLoading depends on Start having
			// run.
			Audio.SendMessage("Play","ColisionSFX");
			SendMessage("StartLoading");
		}

	}
	
	public virtual void doPlay()
	{

		Once = true;
		Audio = GameObject.Find("AudioController");
		
		introBar.SetActiveRecursively(true);

		Audio.SendMessage("PlayMusicFrom","menuMusic");
		Audio.SendMessage("Play","gearMusic");
		

	}
}
