using UnityEngine;

/// <summary>
/// The current mission. Each goal list is passed by the saved best result it is measured on, so the
/// missions advance once beaten and stay where they are across runs.
/// </summary>
public class Mission : MonoBehaviour {
	
	public void CheckUpdate(){
		readFile file = (readFile)GameObject.Find("Readfile").GetComponent("readFile");
		gameResources resources = (gameResources)FindObjectOfType(typeof(gameResources));
		
		// Best distance, best atoms and best score, as readFile keeps them.
		gameResources.meterIndex = passed(gameResources.meterArray, file.Data[1]);
		gameResources.atomIndex = passed(gameResources.atomArray, file.Data[2]);
		gameResources.pointIndex = passed(gameResources.pointArray, file.Data[0]);
		
		// Run, then Pick up, then Earn; once every goal is beaten the last mission stays.
		if (gameResources.meterIndex < gameResources.meterArray.length)
			resources.setMeterIndex(gameResources.meterIndex);
		else if (gameResources.atomIndex < gameResources.atomArray.length)
			resources.setAtomIndex(gameResources.atomIndex);
		else if (gameResources.pointIndex < gameResources.pointArray.length)
			resources.setPointIndex(gameResources.pointIndex);
	}
	
	/// <summary>
	/// The number of goals the result beats, counted strictly as UIScript.setAchieves does.
	/// </summary>
	private int passed(UnityScript.Lang.Array goals, int best){
		int i = 0;
		while (i < goals.length && best > (int)goals[i])
			i++;
		return i;
	}
}
