using UnityEngine;

/// <summary>
/// Values that must last between runs: the day of the last rewarded share, the day the free-atoms
/// ad was last shown, and the atoms added by rewards. Kept in PlayerPrefs.
/// </summary>
public class SaveAndLoad
{
	private static SaveAndLoad instance;

	public static SaveAndLoad GetInstance()
	{
		if (instance == null)
			instance = new SaveAndLoad();
		return instance;
	}

	public int getToday()
	{
		return PlayerPrefs.GetInt("today");
	}

	public void setToday(int day)
	{
		PlayerPrefs.SetInt("today", day);
	}

	public int getShowAdsDate()
	{
		return PlayerPrefs.GetInt("showAdsDate");
	}

	public void DoneShowAdsDate(int day)
	{
		PlayerPrefs.SetInt("showAdsDate", day);
	}

	public void AddMoreAtomicMolecules(int atoms)
	{
		PlayerPrefs.SetInt("AtomicMolecules", PlayerPrefs.GetInt("AtomicMolecules") + atoms);
	}
}
