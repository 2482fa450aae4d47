/*
 * Shows the second object in Camlar only while the Cameras component's Kamera text reads "Bonnet",
 * and shows the first otherwise.
 */
using UnityEngine;

public class Inside : MonoBehaviour {
	private Cameras Kameralar;
	public GameObject[] Camlar;
	void Start () {
		Kameralar= GameObject.FindGameObjectWithTag("Features").GetComponent<Cameras>();
	}
	
	void Update () {
		if(Kameralar.Kamera.text=="Bonnet"){
			Camlar[0].SetActive(false);
			Camlar[1].SetActive(true);}
		else{
			Camlar[0].SetActive(true);
			Camlar[1].SetActive(false);

		}
	}
}
