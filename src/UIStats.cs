/*
 * Once at start, shows the best score, distance and atomic molecules held by the readFile
 * component in every Label child of the StatsPanel.
 */
using UnityEngine;

public class UIStats : MonoBehaviour 
 {
	public Transform readFile;
	private readFile FileScript;
	private GameObject Panel;
	public virtual void Start () 
	{
		FileScript = (readFile)readFile.GetComponent("readFile");
		// Start must run before writeScore, because writeScore reads Panel and FileScript.
		Panel = this.transform.GetChild(0).GetChild(0).FindChild("StatsPanel").gameObject;
		writeScore();
	}

	public virtual void Update () {
	
	}


	public virtual void writeScore()
	{
		foreach (Transform child in Panel.transform)
		{
			if (child.name == "Label")
			{
				child.gameObject.active = true;
				// Data[0..2] hold the best score, distance and atoms.
				string Text = "[000000]Score : "+FileScript.Data[0]+"\nDistance : "+ FileScript.Data[1] + "\nAtomic Molecules : "+FileScript.Data[2];
				child.SendMessage("writeTxt",Text);
			}
		}
	}

	}
