/*
 * Keeps exactly one of six camera rigs active each frame, chosen by the index Cm, and writes the
 * matching label into the Kamera text. ChangeKamera only advances the index. ActiveKamera runs
 * every Update, applies the index and wraps it back to 0 after 5, so the views cycle Normal,
 * Overhead, Bonnet, Drift, Action, Random.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cameras : MonoBehaviour {
    public GameObject Normal;
    public GameObject Overhead;
    public GameObject Bonnet;
    public GameObject Drift;
	public GameObject Action;	

    public GameObject Random;

    public Text Kamera;
    
    /// <summary>
    /// Public so ChangeKamera callers and other scripts can set it; values 0–5 select a view.
    /// </summary>
    [HideInInspector] public int Cm;

    void Start() {    }

    void Update()
    {
        ActiveKamera();//Kamera isimlerini kontrol et.
    }

    void NearAyarla()
    {

    }

    void ActiveKamera()//Kameralar
    {
        if(Cm == 0)//Normal Kamera
        {
            Normal.SetActive(true);
            Overhead.SetActive(false);
            Bonnet.SetActive(false);
            Drift.SetActive(false);
            Action.SetActive (false);
            Random.SetActive(false);

            Kamera.text = "Normal";
        }

        else if (Cm == 1)//Overhead
        {
            Normal.SetActive(false);
            Overhead.SetActive(true);
            Bonnet.SetActive(false);
            Drift.SetActive(false);
            Action.SetActive (false);
            Random.SetActive(false);

            Kamera.text = "Overhead";
        }
        
        else if (Cm == 2)//Bonnet
        {
            Normal.SetActive(false);
            Overhead.SetActive(false);
            Bonnet.SetActive(true);
            Drift.SetActive(false);
            Action.SetActive (false);
            Random.SetActive(false);

            Kamera.text = "Bonnet";
        }

        else if (Cm == 3)//Drift Kamera
        {
            Normal.SetActive(false);
            Overhead.SetActive(false);
            Bonnet.SetActive(false);
            Drift.SetActive(true);
            Action.SetActive (false);
            Random.SetActive(false);

            Kamera.text = "Drift";
        }

		else if (Cm == 4) 
		{
			Normal.SetActive(false);
			Overhead.SetActive(false);
			Bonnet.SetActive(false);
			Drift.SetActive(false);
			Action.SetActive (true);
			Random.SetActive(false);

			Kamera.text = "Action";
		}

        else if (Cm == 5)//Random Kamera
        {
            Normal.SetActive(false);
            Overhead.SetActive(false);
            Bonnet.SetActive(false);
            Drift.SetActive(false);
			Action.SetActive (false);
            Random.SetActive(true);

            Kamera.text = "Random";
        }

        // The wrap check comes after the branches. When Cm reaches 6, no branch matches that frame
        // and the previous view stays on; Normal is applied on the next frame.
        if (Cm > 5)//Kameraların Sonuna Geldiğinde
        {
            Cm = 0;
        }

        // The K key steps the view exactly as a button calling ChangeKamera does.
        if (Input.GetKeyDown(KeyCode.K))//Kameraları değiştirme (Test amaçlıdır)
        {
            ChangeKamera();
        }
    }

    /// <summary>
    /// Adds one with no bound of its own; ActiveKamera turns 6 back into 0.
    /// </summary>
    public void ChangeKamera()//Kameraları değiştir.
    {
        Cm += 1;
    }
}
