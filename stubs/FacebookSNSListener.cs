// Plain sign-in stand-in for the Facebook SDK's listener object (sign-in services are not rebuilt):
// it answers as the service would, through NotificationCenter, and never calls out of the machine.
using UnityEngine;

public class FacebookSNSListener : MonoBehaviour
{
	/// <summary>The object told doneSharing after a share.</summary>
	public GameObject shareTarget;

	public void connectToFB()
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "SetLoginState", true);
		NotificationCenter.DefaultCenter().PostNotification(this, "connectFBSuccess");
	}

	public void logoutFB()
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "SetLoginState", false);
		NotificationCenter.DefaultCenter().PostNotification(this, "logoutFBSuccess");
	}

	public void ShareMessage() => shareTarget.SendMessage("doneSharing");

	public void ShareScore(float score) => shareTarget.SendMessage("doneSharing");
}
