/*
 * After a 0.2-second wait, shows the first entry of Pages and hides entries 1 to 3, so the menu
 * opens on its first page.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {
	public GameObject[] Pages =new GameObject[2];
	
	void Start () {
		StartCoroutine("PageQuery");
	}

	void Update () {
	
	}
	IEnumerator PageQuery(){
		yield return new WaitForSeconds(0.2F);
		Pages[0].SetActive(true);
		Pages[1].SetActive(false);
		Pages[2].SetActive(false);
		Pages[3].SetActive(false);
	}
}
