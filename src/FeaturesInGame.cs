/*
 * Handles in-game buttons: slow motion, indicator blinking with sound, car reset, headlight
 * toggle, pause and the physics preset. Start finds the player car and the objects named Indicator
 * Left and Indicator Right, then copies the dropdown value into the car. Update blinks the
 * indicators using a countdown that a coroutine refills.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FeaturesInGame : MonoBehaviour {
	
	CarPhysics Player;
	
	GameObject Oyuncu;
	
	GameObject[] Sinyaller = new GameObject[2];

    public AudioSource Indicator;
	
	private float Zaman;

    private bool Sol;
    private bool Sag;
	
    private bool Yavaslasinmi;
	
	private float ResetTime;

    public Dropdown PhysicsDrowdown;
	
	void Start () 
	{
	 Player = GameObject.FindGameObjectWithTag("Player").GetComponent<CarPhysics>();
	
	 Oyuncu = GameObject.FindGameObjectWithTag("Player");
	 
	 Sinyaller[0] = GameObject.Find("Indicator Left");
	 Sinyaller[1] = GameObject.Find("Indicator Right");
 
	 Sol = false;
	 Sag = false;
	 
	 Zaman = 0.2f;

     this.PhysicsCar();
	}

    void Update ()
    {
		SinyalFonksiyon();
	}
	
	//Slow Motion
	public void bf ()
    {    
		Yavaslasinmi = !Yavaslasinmi;  
		if(Yavaslasinmi) 
		{ 
            Time.timeScale = 0.5f;
        }
		if(!Yavaslasinmi) 
		{ 
            Time.timeScale = 1f;
        }
    }
	
	void SinyalFonksiyon () 
	{	
		// With Zaman at 0.2 or more, both lamps stay off. Once it drops below 0, lamps for the set
		// flags light, and Sifirla starts on every frame. Zaman returns to 0.2 once a started
		// coroutine has waited 0.3 s.
		Zaman -= Time.deltaTime;
		if(Zaman < 0)
		{
			if(Sol)
			{
			Sinyaller[0].SetActive(true);
			}
			else 
			{
			Sinyaller[0].SetActive(false);
			}
			
			if(Sag)
			{
			Sinyaller[1].SetActive(true);
			}
			else 
			{
			Sinyaller[1].SetActive(false);
			}
			
			StartCoroutine("Sifirla");
		}
        else
        {
            Sinyaller[0].SetActive(false);
			Sinyaller[1].SetActive(false);
        }
	}
	
	IEnumerator Sifirla ()
    {
        // The sound starts only if it is not already playing and at least one side is on.
        if ((!Indicator.isPlaying && Sag) || (!Indicator.isPlaying && Sol) || (!Indicator.isPlaying && Sol && Sag))
        {
            Indicator.Play();
        }

        yield return new WaitForSeconds(0.3f);

		Zaman = 0.2f;
    }
	
	public void ResetCar ()
    {
		if(ResetTime < Time.time)
		{
            // Rotation is reset only when roll is between 5 and 355 degrees. The car is then moved
            // 2 along x and z and 3 up, at most once per second of game time.
            if (Oyuncu.transform.eulerAngles.z > 5 && Oyuncu.transform.eulerAngles.z < 355)
            {
                Oyuncu.transform.rotation = Quaternion.identity;
            }

            Oyuncu.transform.position = new Vector3(Oyuncu.transform.position.x + 2, Oyuncu.transform.position.y + 3, Oyuncu.transform.position.z + 2);
			ResetTime = Time.time + 1;	
        }
	}
	
	public void Isiklimi() 
	{  
        Player.FrontLight = !Player.FrontLight;
	}
	
	/// <summary>
	/// If both sides are on, both turn off; otherwise both turn on, so a single lit side becomes
	/// both.
	/// </summary>
	public void OpenAll () 
	{ 	
		if(Sol && Sag)
		{
		Sol = !Sol;
		Sag = !Sag;
		}
		else
		{
		Sol = true;
		Sag = true;
		}
	}
	
	public void LeftOpen () 
	{ 
        Sol = !Sol;
	}
	
	public void RightOpen () 
	{ 
        Sag = !Sag;
	}

    public void PhysicsCar ()
    {
        Player.Physics = PhysicsDrowdown.value;
    }

    public void PausedTime()
    {
        Time.timeScale = 0.1f;

        AndroidModel.AdShowVideoAd();
    }

    public void ResumedTime()
    {
        Time.timeScale = 1f;
    }
}
