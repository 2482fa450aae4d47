/*
 * Shows the PlayerPrefs amount under key Database each frame, e.g. 1500 as 1500$. While Reset is
 * true, the amount is rewritten to 10000 every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour {

	
	public Text Moneying;
	
	public string Database;
	
	public int MoneyNumber;
	
	public bool Reset;
	
	void Start () 
	{
		MoneyNumber = PlayerPrefs.GetInt(Database);
	}
	
	void Update () 
	{
		if(Reset)
		{
			PlayerPrefs.SetInt(Database, 10000);
		}
		
		Moneying.text = PlayerPrefs.GetInt(Database).ToString("0$");
		
		MoneyNumber = PlayerPrefs.GetInt(Database);
	}
}
