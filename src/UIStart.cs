/*
 * Plays the startup splash as a chain of stages. Start shows the fade-in and plays the logo sound,
 * and each onFinish method turns on the next stage: fade-in, then logo, then fade-out, and finally
 * the menu scene loads.
 */
using UnityEngine;
using ArabicSupport;
[System.Serializable]
public class UIStart : MonoBehaviour
{
	public Transform logo;
	
	public Transform fadeIn;
	
	public Transform fadeOut;
	
	private GameObject Audio;
	
	private Transform currentTransform;
	
	public virtual void Start()
	{
		iPhoneSettings.screenCanDarken = false;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		currentTransform = fadeIn;
		currentTransform.gameObject.active = true;
		Audio = GameObject.Find("AudioController");
		Audio.SendMessage("Play", "LogoSFX");
	}
	
	public virtual void onFinishFadingIn()
	{
		currentTransform = logo;
		currentTransform.gameObject.active = true;
	}
	
	public virtual void onFinishLogo()
	{
		currentTransform = fadeOut;
		currentTransform.gameObject.active = true;
	}
	
	public virtual void onFinishFadingOut()
	{
		Application.LoadLevel(gameResources.GameMenu);
	}
}
