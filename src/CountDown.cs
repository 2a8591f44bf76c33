/*
 * Shows a 3-2-1 countdown, then resumes the game. FixedUpdate accumulates time, and each time more
 * than a second has passed it shows the next lower number. After 1, it sends ResumeGame to the
 * root, resets the text to 3 and deactivates this object.
 */
using UnityEngine;

public class CountDown : MonoBehaviour {
	private Transform UI;
	
	private float screenWidth;
	
	private float screenHeight;
	
	private float centerX;
	
	private float centerY;
	
	private int count=0;
	
	private float sum=0;
	
	public virtual void Start ()
	{
		screenWidth=Screen.width;
		screenHeight=Screen.height;
		
		count=3;
		sum=0;
		Vector3 localScale = transform.localScale;
		// Scale is a quarter of the screen size on each axis: for example, 1920x1080 gives
		// 480x270.
		localScale.x = screenWidth / 4;
		localScale.y = screenHeight / 4;
		transform.localScale = localScale;
		
		UI=transform.root;
		SendMessage("writeTxtDefault",count + string.Empty);
	}
	
	public virtual void FixedUpdate ()
	{
		sum+=Time.fixedDeltaTime;
		if (sum>1.0f)
		{
			sum=0;
			if (count==1)
			{
				UI.SendMessage("ResumeGame");
				count=3;
				SendMessage("writeTxtDefault",count + string.Empty);
				transform.active=false;
			}
			else
			{
				count--;
				SendMessage("writeTxtDefault",count + string.Empty);
			}
			
		}
	}
}
