/*
 * Deactivates its own game object 0.2 seconds after it starts.
 */
using UnityEngine;
using System.Collections;

public class Kapat : MonoBehaviour {
		
	void Start () {
		StartCoroutine(Close());
	}
	IEnumerator Close(){
		yield return new WaitForSeconds(0.2F);
		gameObject.SetActive(false);
	}
}
