/*
 * Same scheme as the body color selector, but for glass meshes, using its own Database key and
 * cycled with Y. The color table matches the body table with the entries for 0 and 6 swapped, so a
 * fresh key showing index 0 gives the color the body selector uses for 6.
 */
using UnityEngine;

public class GlassSelectedSystem : MonoBehaviour
{
	public GameObject[] Glass;
	public string Database;
	private int ColorNumber;
	public bool Reset;

	private void Start()
	{
		// The key is read only here, so values that the purchase code writes to it reach
		// ColorNumber only at the next Start or Reset.
		ColorNumber = PlayerPrefs.GetInt(Database);
	}

	private void Update()
	{
		if (Reset)
		{
			PlayerPrefs.SetInt(Database, 0);
			Start();
		}
		QueryColor();
		if (Input.GetKeyDown(KeyCode.Y))
		{
			ColorNumber++;
			if (ColorNumber > 6)
			{
				ColorNumber = 0;
			}
			PlayerPrefs.SetInt(Database, ColorNumber);
		}
	}

	private void QueryColor()
	{
		for (int i = 0; i < Glass.Length; i++)
		{
			if (ColorNumber == 6)
			{
				Glass[i].GetComponent<MeshRenderer>().material.color = new Color(0.45770794f, 0.29222143f, 0f, 1f);
			}
			if (ColorNumber == 1)
			{
				Glass[i].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0.22702907f, 1f);
			}
			if (ColorNumber == 2)
			{
				Glass[i].GetComponent<MeshRenderer>().material.color = new Color(0.26363975f, 0f, 0f, 1f);
			}
			if (ColorNumber == 3)
			{
				Glass[i].GetComponent<MeshRenderer>().material.color = new Color(0f, 0.1794233f, 0f, 1f);
			}
			if (ColorNumber == 4)
			{
				Glass[i].GetComponent<MeshRenderer>().material.color = new Color(0.2233615f, 0f, 0.15745555f, 1f);
			}
			if (ColorNumber == 5)
			{
				Glass[i].GetComponent<MeshRenderer>().material.color = new Color(0f, 0f, 0f, 1f);
			}
			if (ColorNumber == 0)
			{
				Glass[i].GetComponent<MeshRenderer>().material.color = new Color(0.5073529f, 0.5073529f, 0.5073529f, 1f);
			}
		}
	}

	private void SaveDatabase()
	{
		PlayerPrefs.SetInt(Database, ColorNumber);
	}

	public void SelectedColor(int value)
	{
		ColorNumber = value;
		SaveDatabase();
	}

	/// <summary>
	/// Changes the shown tint for a preview without touching PlayerPrefs, and the saved value comes
	/// back at the next Start.
	/// </summary>
	public void SelectedGlassLocked(int value)
	{
		ColorNumber = value;
	}
}
