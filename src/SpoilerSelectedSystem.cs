/*
 * Shows one spoiler object from Spoilers, picked by an index loaded from the PlayerPrefs key in
 * Database, cycled 0 to 6 with O and reapplied every frame. The purchase code writes values of 2
 * to 6 to the same key, and these take effect here at the next Start.
 */
using UnityEngine;

public class SpoilerSelectedSystem : MonoBehaviour
{
	public GameObject[] Spoilers;
	public string Database;
	private int SpoilerNumber;
	public bool Reset;

	private void Start()
	{
		SpoilerNumber = PlayerPrefs.GetInt(Database);
	}

	private void Update()
	{
		if (Reset)
		{
			PlayerPrefs.SetInt(Database, 0);
			Start();
		}
		if (Input.GetKeyDown(KeyCode.O))
		{
			SpoilerNumber++;
			if (SpoilerNumber > 6)
			{
				SpoilerNumber = 0;
			}
			PlayerPrefs.SetInt(Database, SpoilerNumber);
		}
		QuerySpoiler();
	}

	private void QuerySpoiler()
	{
		for (int i = 0; i < Spoilers.Length; i++)
		{
			// Hides each entry and reshows the chosen one, leaving only Spoilers[SpoilerNumber]
			// active; the index must be below Spoilers.Length.
			Spoilers[i].SetActive(false);
			Spoilers[SpoilerNumber].SetActive(true);
		}
	}

	private void SaveDatabase()
	{
		PlayerPrefs.SetInt(Database, SpoilerNumber);
	}

	public void SelectedSpoiler(int value)
	{
		SpoilerNumber = value;
		SaveDatabase();
	}

	public void SelectedSpoilerLocked(int value)
	{
		SpoilerNumber = value;
	}
}
