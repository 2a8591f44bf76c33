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
		fileName = Application.dataPath + "/" +"MyFile"; 
		// Freshly allocated so every value is 0 when the file is absent.
		Data = new int[6];
		ReadFile(fileName);
	}
	
	
	public virtual void ReadFile (string file)
	{
		
		int i  = 0;
		
		if(File.Exists( file ))
		{
			
		Debug.Log("enter here");
		StreamReader RFile = File.OpenText(file);
		
			// One integer per line, with line n stored in Data[n], matching writeFile's order:
			// score, distance, atoms, plays, total distance, total atoms.
			for(string line = RFile.ReadLine(); line != null; line = RFile.ReadLine())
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
}
