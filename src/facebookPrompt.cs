/*
 * Coroutines that switch a localized message to a given key, hiding its object for one frame
 * before showing it again.
 */
using UnityEngine;
using System.Collections;

public class facebookPrompt : MonoBehaviour 
{
	public UILocalize message;

	/// <summary>
	/// The body runs only when the method is started as a coroutine or iterated; a plain call runs
	/// none of it.
	/// </summary>
	public virtual IEnumerator fb_message1()
	{

		message.gameObject.active = false;
		message.setKey("Congratulations");
		// Execution resumes on the next frame, so the message stays hidden for exactly one frame
		// after its key changes.
		yield return null;
		
		message.gameObject.active = true;
		
	}


	public virtual IEnumerator fb_message2()
	{
		
		message.gameObject.active = false;
		message.setKey("thanksForSharing");
		yield return null;
		
		message.gameObject.active = true;
		
	}

	public virtual IEnumerator fb_message3()
	{
		message.gameObject.active = false;
		message.setKey("ConnectSuccess");
		yield return null;
		
		message.gameObject.active = true;

	}

	public virtual IEnumerator fb_message4()
	{
		message.gameObject.active = false;
		message.setKey("LogOutSuccess");
		yield return null;
		
		message.gameObject.active = true;

	}
}
