/*
 * After 0.2 seconds, places the Player-tagged object at this marker's position, facing the
 * marker's yaw with no pitch or roll, then destroys the marker.
 */
using UnityEngine;
using System.Collections;

public class PozisyonResetle : MonoBehaviour {
	public Transform Player;
	void Start () {
		StartCoroutine(Poz());
	}
	IEnumerator Poz(){
		yield return new WaitForSeconds(0.2F);
		Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
		Player.position=new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z);
		Player.transform.eulerAngles=new Vector3(0,gameObject.transform.eulerAngles.y,0);
		Destroy(gameObject);
	}
}
