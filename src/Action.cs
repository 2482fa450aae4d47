/*
 * Runs a chase camera that jumps between preset viewpoints in Scenes while always facing the
 * object tagged Player. Start attaches Parents to the player and puts the camera 5 units above the
 * first viewpoint. Each frame the camera turns toward the player, and when the player gets too far
 * away it moves to the next viewpoint.
 */
using UnityEngine;

public class Action : MonoBehaviour {
	private GameObject Player;
	public GameObject[] Scenes;
	public GameObject Parents;
	private int Kamera;
	private float Uzaklik;
	public int Bitis;
	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag ("Player");
		Parents.transform.parent = Player.transform;
		Parents.transform.position=new Vector3(Parents.transform.position.x,1,Parents.transform.position.z);
		GetComponent<Camera> ().transform.position=new Vector3 (Scenes[0].transform.position.x,Scenes[0].transform.position.y+5,Scenes[0].transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt (Player.transform);
		Uzaklik = Vector3.Distance (Player.transform.position, transform.position);
		//yavaş
		if (Uzaklik > 40 && Player.GetComponent<CarPhysics> ().Mph < 120) {
			Kamera++;
			// With integer bounds this yields a whole-number tilt from 0 to 19 degrees, added
			// equally to all three angles.
			float a = Random.Range (0, 20);
			GetComponent<Camera> ().transform.position = new Vector3 (Scenes [Kamera].transform.position.x, Scenes [Kamera].transform.position.y, Scenes [Kamera].transform.position.z);
			GetComponent<Camera> ().transform.eulerAngles = new Vector3 (Scenes [Kamera].transform.eulerAngles.x + a ,Scenes [Kamera].transform.eulerAngles.y + a, Scenes [Kamera].transform.eulerAngles.z + a);
		} 
		//çabuk
		else if (Uzaklik > 80 && Player.GetComponent<CarPhysics> ().Mph > 120) {
			Kamera++;
			float a = Random.Range (0, 20);
			GetComponent<Camera> ().transform.position = new Vector3 (Scenes [Kamera].transform.position.x, Scenes [Kamera].transform.position.y, Scenes [Kamera].transform.position.z);
			GetComponent<Camera> ().transform.eulerAngles = new Vector3 (Scenes [Kamera].transform.eulerAngles.x + a, Scenes [Kamera].transform.eulerAngles.y + a, Scenes [Kamera].transform.eulerAngles.z + a);
		}	
		// Kamera indexes Scenes before this wrap, so Scenes needs Bitis+1 entries, and index 0 is
		// used only by Start.
		if (Kamera >= Bitis) {
			Kamera = 0;
		}
	}
}
