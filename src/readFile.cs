using UnityEngine;
using System.IO;

public class readFile : MonoBehaviour 
{
	public string writeFileName = "Assets/MyFile.txt";
	public StreamWriter ss;	
	public int[] Data = new int[6];
	public string fileName = string.Empty;
	public int x;
	
	public virtual void Awake()
	{
		// Persists across scenes so the loaded Data stays available to UIStats.
		DontDestroyOnLoad(this.transform.gameObject);
		fileName = Application.persistentDataPath + "/" +"MyFile"; 
		// Freshly allocated so every value is 0 when the file is absent.
		Data = new int[6];
		ReadFile(fileName);
		// The language chosen in the options is kept across runs.
		gameResources.currentLanguage = PlayerPrefs.GetInt("language");
		Debug.Log("language : " + languages[gameResources.currentLanguage]);
	}
	
	
	public virtual void ReadFile (string file)
	{
		
		int i  = 0;
		
		if(File.Exists( file ))
		{
			
		Debug.Log("enter here");
		using (StreamReader reader = File.OpenText(file))
		
			// One integer per line, with line n stored in Data[n], matching writeFile's order:
			// score, distance, atoms, plays, total distance, total atoms.
			for(string line = reader.ReadLine(); line != null; line = reader.ReadLine())
			{
				Data[i] = int.Parse(line);
				i++;			
			}
		}
		else
		{
			
			Debug.Log("Could not Open the file: " + file + " for reading.");
			
		}
	} 
	
	
	
	public virtual void writeFile(int score, int distance , int AtomicMolecules,int NumberPlay, int totalDistance, int totalAtomic)
	{
		
		StreamWriter writer = null;
		
		if(!File.Exists(fileName))
		{
			writer = File.CreateText(fileName);	
		}
		else
		{
			// This StreamWriter constructor overwrites the file, so each call replaces all six
			// values.
			writer = new StreamWriter(fileName);
		}
		
		if( writer != null)
		{
			writer.WriteLine(string.Empty + score);
			writer.WriteLine(string.Empty + distance);
			writer.WriteLine(string.Empty + AtomicMolecules);
			writer.WriteLine(string.Empty + NumberPlay);
			writer.WriteLine(string.Empty + totalDistance);		
			writer.WriteLine(string.Empty + totalAtomic);
			writer.Close();
		}
	
		
	}
	
	public virtual void test()
	{
		Debug.Log("test");
	}
	
	/// <summary>
	/// result is {score, distance, atoms, plays}. The best score, distance and atoms are kept in
	/// Data[0..2]; the plays, distance and atoms are added to the totals in Data[3..5].
	/// </summary>
	public virtual void checkNewScore(int[] result)
	{
		for(int i = 0; i < 3; i++)
		{
			if(result[i] > Data[i])
				Data[i] = result[i];
		}
		Data[3] += result[3];
		Data[4] += result[1];
		Data[5] += result[2];
		writeFile(Data[0], Data[1], Data[2], Data[3], Data[4], Data[5]);
	}
	
	/// <summary>
	/// The names the options send; currentLanguage is the index in this list.
	/// </summary>
	private static string[] languages = {"English", "Arabic", "French", "Spanish", "Brasileiro", "Russian", "Bengali"};
	
	public virtual void saveLanguage(string language)
	{
		gameResources.currentLanguage = System.Array.IndexOf(languages, language);
		PlayerPrefs.SetInt("language", gameResources.currentLanguage);
		Debug.Log("language : " + language);
	}
	
	// Each item message gives the count of that item left; the matching flag is set while any is.
	public virtual void reAtomizer(int count)
	{
		gameResources.reAtomizer = setItem("reAtomizer", count);
	}
	
	public virtual void Electronizer(int count)
	{
		gameResources.Electronizer = setItem("Electronizer", count);
	}
	
	public virtual void Photonizer(int count)
	{
		gameResources.Photonizer = setItem("Photonizer", count);
	}
	
	public virtual void Duality(int count)
	{
		gameResources.Duality = setItem("Duality", count);
	}
	
	private bool setItem(string item, int count)
	{
		PlayerPrefs.SetInt(item, count);
		return count > 0;
	}
}
