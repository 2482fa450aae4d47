/*
 * Shows one wheel object, picked by an index from the PlayerPrefs key in Database, cycled 0 to 6
 * with P, saved on each press and reapplied every frame.
 */
using UnityEngine;

public class WheelSelectedSystem : MonoBehaviour
{
	public GameObject[] Wheels;
	public string Database;
	private int WheelNumber;
	public bool Reset;

	private void Start()
	{
		WheelNumber = PlayerPrefs.GetInt(Database);
	}

	private void Update()
	{
		if (Reset)
		{
			PlayerPrefs.SetInt(Database, 0);
			Start();
		}
		if (Input.GetKeyDown(KeyCode.P))
		{
			WheelNumber++;
			if (WheelNumber > 6)
			{
				WheelNumber = 0;
			}
			PlayerPrefs.SetInt(Database, WheelNumber);
		}
		QueryWheel();
	}

	private void QueryWheel()
	{
		for (int i = 0; i < Wheels.Length; i++)
		{
			// Hides each wheel and reshows the chosen one, so only Wheels[WheelNumber] ends up
			// active; the index must be below Wheels.Length.
			Wheels[i].SetActive(false);
			Wheels[WheelNumber].SetActive(true);
		}
	}

	private void SaveDatabase()
	{
		PlayerPrefs.SetInt(Database, WheelNumber);
	}

	public void SelectedWheel(int value)
	{
		WheelNumber = value;
		SaveDatabase();
	}

	/// <summary>
	/// Previews a wheel without saving, and the stored value comes back at the next Start.
	/// </summary>
	public void SelectedWheelLocked(int value)
	{
		WheelNumber = value;
	}
}
