using UnityEngine;

public class fadeOut : MonoBehaviour 
{

	public int index;
	public Texture2D theTexture;
	
	//Keeps track of when we started displaying the logo
	private float StartTime;

	public virtual void Awake()
	{
		StartTime = Time.time;
	}
	
	public virtual void Update () 
	{
		// Alpha reaches full black after 2 seconds, and the level at index loads at 4, so the
		// screen stays black for the last 2 seconds.
		if(Time.time - StartTime >= 4)
		{
			Application.LoadLevel(index);
		}
	
	}
	
	public virtual void OnGUI()
	{
		
		GUI.color = Color.black;
		float progress = Mathf.Lerp(0,1,(Time.time-StartTime)/2);
			
		// All GUI is drawn with a color tint. We adjust the alpha each frame to
		// make it fade in
		Color toSet = GUI.color;
		toSet.a = progress;
		GUI.color = toSet; 
		
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), theTexture);
		
	}
}
