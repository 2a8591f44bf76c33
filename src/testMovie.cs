/*
 * Plays test.mp4 fullscreen on start, cancellable by input, and draws a Quit button that exits the
 * application.
 */
using UnityEngine;

public class testMovie : MonoBehaviour 
{
	
	
	public virtual void Start()
	{
		
		Handheld.PlayFullScreenMovie("test.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);
		
	}
	
	public virtual void OnGUI()
	{
		if (GUI.Button(new Rect(0,10, 200, 64), "Quit"))
        	Application.Quit();
	}
}
