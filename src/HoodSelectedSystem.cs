/*
 * Shows one of several hood objects, picked by an index kept in PlayerPrefs under Database, cycled
 * 0 to 6 with U and applied every frame. The index must stay below Hoods.Length.
 */
using UnityEngine;

public class HoodSelectedSystem : MonoBehaviour
{
	public GameObject[] Hoods;
	public string Database;
	private int HoodNumber;
	public bool Reset;

	private void Start()
	{
		HoodNumber = PlayerPrefs.GetInt(Database);
	}

	private void Update()
	{
		if (Reset)
		{
			PlayerPrefs.SetInt(Database, 0);
			Start();
		}
		if (Input.GetKeyDown(KeyCode.U))
		{
			HoodNumber++;
			if (HoodNumber > 6)
			{
				HoodNumber = 0;
			}
			PlayerPrefs.SetInt(Database, HoodNumber);
		}
		QueryHood();
	}

	private void QueryHood()
	{
		for (int i = 0; i < Hoods.Length; i++)
		{
			// Each pass hides one hood and reshows the chosen one, so after the loop only
			// Hoods[HoodNumber] is active.
			Hoods[i].SetActive(false);
			Hoods[HoodNumber].SetActive(true);
		}
	}

	private void SaveDatabase()
	{
		PlayerPrefs.SetInt(Database, HoodNumber);
	}

	public void SelectedHood(int value)
	{
		HoodNumber = value;
		SaveDatabase();
	}

	public void SelectedHoodLocked(int value)
	{
		HoodNumber = value;
	}
}
