using UnityEngine;

public class RoofSelectedSystem : MonoBehaviour {
	
	public GameObject[] Roofs;

	public string Database;

	private int RoofNumber;
	
	public bool Reset;

	void Start () 
	{
		RoofNumber = PlayerPrefs.GetInt(Database);
	}
	
	void Update () 
	{
		if(Reset)
		{
			PlayerPrefs.SetInt(Database, 0);
			this.Start();
		}
		if(Input.GetKeyDown(KeyCode.I))
		{
			RoofNumber++;
			// Values 0 to 6 are reachable, so Roofs needs at least seven entries.
			if(RoofNumber > 6)
			{
				RoofNumber = 0;
			}
			PlayerPrefs.SetInt(Database, RoofNumber);
		}
		
		this.QueryRoof();
	}
	
	void QueryRoof ()
	{
		for (int i = 0; i < Roofs.Length; i++) 
		{
			Roofs[i].SetActive(false);
			Roofs[RoofNumber].SetActive(true);
		}
	}
	
	void SaveDatabase ()
    {
		PlayerPrefs.SetInt(Database, RoofNumber);
    }
	
	public void SelectedRoof (int value)
    {
		RoofNumber = value; this.SaveDatabase();
	}
	
	/// <summary>
	/// Unlike SelectedRoof, this change is not saved, so Start restores the stored index.
	/// </summary>
	public void SelectedRoofLocked (int value)
    {
		RoofNumber = value;
    }
}
