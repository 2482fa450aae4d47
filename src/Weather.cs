/*
 * Enables one of three weather objects according to intWeather. It also keeps this object 15 units
 * along negative x from the player.
 */
using UnityEngine;

public class Weather : MonoBehaviour {
	public GameObject[] Weathers;
	
	private GameObject Player;
	public int intWeather;
	void Start () {
		Player=GameObject.FindGameObjectWithTag("Player");
		// Select increments intWeather and reruns Start, so the value wraps: 2 becomes 3, which is
		// reset to 0 here. Index 0 enables Weathers[2], and index 2 enables Weathers[0].
		if(intWeather>2){
		intWeather=0;}
		if(intWeather==0){
			Weathers[0].SetActive(false);
			Weathers[1].SetActive(false);
			Weathers[2].SetActive(true);
		}
		else if(intWeather==1){
			Weathers[0].SetActive(false);
			Weathers[1].SetActive(true);
			Weathers[2].SetActive(false);
		}
		else if(intWeather==2){
			Weathers[0].SetActive(true);
			Weathers[1].SetActive(false);
			Weathers[2].SetActive(false);
		}
		else{
			Weathers[0].SetActive(false);
			Weathers[1].SetActive(false);
			Weathers[2].SetActive(false);
		}
	}


	void Update () {
		gameObject.transform.position=new Vector3(Player.transform.position.x-15,Player.transform.position.y,Player.transform.position.z);
	}
	public void Select () {
		intWeather++;
		Start();
	}
}
