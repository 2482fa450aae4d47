/*
 * Colours every neon mesh from an index 0 to 6 stored in PlayerPrefs under key Database. Start
 * loads the index. Update recolours all meshes each frame, and the L key steps the index, wrapping
 * from 6 to 0, and saves it. SelectedColor sets and saves the index, while SelectedNeonLocked only
 * sets it, so the next load restores the saved colour.
 */
using UnityEngine;

public class NeonSelectedSystem : MonoBehaviour {
	
	public GameObject[] Neons;

	public string Database;

	private int ColorNumber;
	
	public bool Reset;

	void Start () 
	{	
		ColorNumber = PlayerPrefs.GetInt(Database);	
	}
	
	void Update () 
	{
		if(Reset)
		{
			PlayerPrefs.SetInt(Database, 0);
			// Start reloads the index, now 0, so the neon stays at colour 0 while Reset is true.
			this.Start();
		}
		
		this.QueryColor();
		
		if(Input.GetKeyDown(KeyCode.L))
		{
			ColorNumber++;
			if(ColorNumber > 6)
			{
				ColorNumber = 0;
			}
			PlayerPrefs.SetInt(Database, ColorNumber);
		}
	}
	
	void QueryColor ()
	{
		for (int i = 0; i < Neons.Length; i++) 
		{
			if(ColorNumber == 6)
			{
			Neons[i].GetComponent<MeshRenderer>().material.color = new Color(0.45770794749260f,0.29222136735916f,0.0f);	
			}
			if(ColorNumber == 1)
			{
			Neons[i].GetComponent<MeshRenderer>().material.color = new Color(0.0f,0.0f,0.22702905535698f);		
			}
			
			if(ColorNumber == 2)
			{
			Neons[i].GetComponent<MeshRenderer>().material.color = new Color(0.26363965868950f,0.0f,0.0f);	
			}
			
			if(ColorNumber == 3)
			{
			Neons[i].GetComponent<MeshRenderer>().material.color = new Color(0.00f,0.179423299622536f,0.00f);	
			}
			
			if(ColorNumber == 4)
			{
			Neons[i].GetComponent<MeshRenderer>().material.color = new Color(0.22336150705814f,0.0f,0.1574556f);	
			}
			
			if(ColorNumber == 5)
			{
			Neons[i].GetComponent<MeshRenderer>().material.color = new Color(0.0f,0.0f,0.0f);	
			}
			
			if(ColorNumber == 0)
			{
			// Index 0 is the only colour with zero alpha.
			Neons[i].GetComponent<MeshRenderer>().material.color = new Color(0.50735295f,0.507352948f,0.50735295f, 0.0f);	
			}
		}
	}
	void SaveDatabase ()
    {
		PlayerPrefs.SetInt(Database, ColorNumber);
    }
	
	public void SelectedColor (int value)
    {
		ColorNumber = value; this.SaveDatabase();
	}
	
	public void SelectedNeonLocked (int value)
    {
		ColorNumber = value;
    }
}
