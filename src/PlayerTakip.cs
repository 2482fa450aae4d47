/*
 * Each frame moves this object to the player's x and z while keeping its own height.
 */
using UnityEngine;

public class PlayerTakip : MonoBehaviour {
	public Transform Player;
	
	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	void Update () {
		 this.gameObject.transform.position = new Vector3(Player.position.x, gameObject.transform.position.y,Player.position.z);
	}
}
