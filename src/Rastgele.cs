/*
 * Follows the player and switches randomly among four scene objects. A timer falls from 10, and
 * each time it runs out only one randomly chosen entry of Scenes stays enabled.
 */
using UnityEngine;

public class Rastgele : MonoBehaviour {
    
    private GameObject Player;

    public GameObject[] Scenes;

    private int Kamera;

    private float Zaman = 10;

	void Start () {

        Player = GameObject.FindGameObjectWithTag("Player");

        transform.parent = Player.transform;

        transform.localPosition = new Vector3(0, 0.67f, 0);


	}
	
	void Update () {

        // 10 units at 3 per second gives a switch about every 3.3 seconds.
        Zaman -= Time.deltaTime * 3;

        if (Zaman <= 0)
        {

            // Integer Random.Range excludes 4, so the pick is 0–3 and may repeat the current view;
            // Scenes needs at least four entries.
            Kamera = Random.Range(0, 4);

            Zaman = 10;
        }
            
        if(Kamera == 0)
        {
            Scenes[0].SetActive(true);
            Scenes[1].SetActive(false);
            Scenes[2].SetActive(false);
            Scenes[3].SetActive(false);
        }

        if (Kamera == 1)
        {
            Scenes[0].SetActive(false);
            Scenes[1].SetActive(true);
            Scenes[2].SetActive(false);
            Scenes[3].SetActive(false);
        }

        if (Kamera == 2)
        {
            Scenes[0].SetActive(false);
            Scenes[1].SetActive(false);
            Scenes[2].SetActive(true);
            Scenes[3].SetActive(false);
        }

        if (Kamera == 3)
        {
            Scenes[0].SetActive(false);
            Scenes[1].SetActive(false);
            Scenes[2].SetActive(false);
            Scenes[3].SetActive(true);
        }
	}
}
