using UnityEngine;

/// <summary>
/// Display the logo.
/// </summary>
public class fadeInOutAltator : MonoBehaviour
{

	public Texture2D theTexture;
	
	//This static variable lets us know we want to display the logo over the current scene.
	static private bool ShowLogo = true;

	//Keeps track of when we started displaying the logo
	private float StartTime;



	//The time in secondes we want to keep the logo
	public float rate = 2;
	
	//The time in the fade-in.
	public float appear = 4.0f;
	
	private float start;
	
	private float end;
	
	/// <summary>
	/// True during the fade-in and false during the fade-out.
	/// </summary>
	private bool cond = true;
	
	private Transform thisTransform;
	
	
	private float width;
	private float height;
	private float center;
	
	public GameObject background;
	public GameObject fadeIn;
	
	private GameObject Audio;
	public virtual void Awake()
	{
		thisTransform = this.transform;
		
		width = Screen.width;
		height = Screen.height;
		
		// Keeps a 1024:1365 aspect against screen width: 768 wide gives a height of 1023.75.
		float y = width*1365/1024;

		Vector3 scale = thisTransform.localScale;
		scale.y = y;
		thisTransform.localScale = scale;
		scale = thisTransform.localScale;
		scale.x = width;
		thisTransform.localScale = scale;
		
		// Top offset that centres the logo vertically. It is negative when the logo is taller than
		// the screen.
		center = height/2 - thisTransform.localScale.y/2;
		

	}
	public virtual void Start()
	{
		//Prevent iOS devices from sleeping during intro
		iPhoneSettings.screenCanDarken = false;
		// NeverSleep keeps the screen on on every platform, not only iOS.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		Audio = GameObject.Find("AudioController");
		Audio.SendMessage("Play","LogoSFX");
		

	}
	public virtual void  OnLevelWasLoaded ()
	{
		// The fist level has just loaded, so we want the logo to start counting
		StartTime = Time.time;
	}
	
	
	
	public virtual void Update ()
	{
		// The first time rate elapses, cond is cleared and the timer restarts for the fade-out.
		// The second time, the menu loads. With rate 2 and appear 4, the fade-in reaches only 0.5
		// alpha before the switch, and the fade-out is back at 0.5 when the menu loads.
		if (ShowLogo)
		{
			// If we've been showing the logo for enough time, hide it
			if (Time.time - StartTime >= rate)
			{

				
				if(cond == false)
				{

					fadeIn.active = true;


					Destroy(background);

					fadeIn.active = true;
					
					// ShowLogo is static, so it stays false for the rest of the session, including
					// later visits to this scene.
					ShowLogo = false;
					
					Application.LoadLevel(gameResources.GameMenu);
								
				}
			
				cond = false;
				
				StartTime = Time.time;
			}
			
			

		}
		else
		{
			// Runs when this scene is entered again after ShowLogo was cleared: no logo is drawn,
			// and the menu loads after rate seconds.
			if (Time.time - StartTime >= rate)
			{
				
				if(cond == true)
				{	

					fadeIn.active = true;


					Destroy(background);
							
					fadeIn.active = true;
					
					ShowLogo = false;
					
					Application.LoadLevel(gameResources.GameMenu);
				}

			}

		}



	}
	
	
	public virtual void startFading ()
	{
		
		StartTime = Time.time;

	}
	
	
	public virtual void OnGUI ()
	{
		
		if (ShowLogo)
		{
		
			
			// progress changes between 0 and 1 during the fade/pause/fade cycle
			
			
			if(cond == true)
			{
				// Mathf.Lerp clamps t to 0..1, so alpha holds at 1 once appear seconds have
				// passed.
				float progress = Mathf.Lerp(0,1,(Time.time-StartTime)/appear);
				
				// All GUI is drawn with a color tint. We adjust the alpha each frame to
				// make it fade in
				Color toSet = GUI.color;
				toSet.a = progress;
				GUI.color = toSet; 
			}
			else
			{
				float progress = Mathf.Lerp(1,0,(Time.time-StartTime)/appear);
				
				// All GUI is drawn with a color tint. We adjust the alpha each frame to
				// make it fade out
				Color toSet = GUI.color;
				toSet.a = progress;
				GUI.color = toSet; 
			}

			
			
			// Draw the logo scaled to the screen width, centered vertically.
			GUI.DrawTexture (new Rect (0, center, thisTransform.localScale.x, thisTransform.localScale.y), theTexture);
		}
	}
}
