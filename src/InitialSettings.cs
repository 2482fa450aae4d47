/*
 * Runs the first-start flow. On Awake it reads a saved flag, and when that flag is above 1 it
 * skips straight to loading the Garage scene. Otherwise the player picks one of three presets.
 * Each preset writes the same set of PlayerPrefs keys with its own values, seeds the three
 * suspension heights from the Suspensions array, grants 25 money and stores 5 under the flag so
 * later starts skip this screen. Every path ends by loading Garage and clearing the time scale and
 * audio pause.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitialSettings : MonoBehaviour {
	private int NumberData;
	/// <summary>
	/// Must hold at least three entries, because each preset reads indexes 0 to 2, one per car.
	/// </summary>
	public float[] Suspensions;
	void Start () {
	}
	
	void Update () {
	}
	void Awake(){
		Application.targetFrameRate=60;
	// A missing key reads as 0, so a fresh install stays on this screen. Any preset writes 5,
	// which passes the greater-than-1 check on the next start.
	NumberData = PlayerPrefs.GetInt("InitialSettings");
		if (NumberData>1) {
			Loading.GameLoading("Garage");
			// Unpausing here matters because a paused scene may have left the time scale at 0 or
			// audio paused before coming back to this screen.
			Time.timeScale=1;
			AudioListener.pause=false;
		}

	}
	public void LowGraphics(){
		PlayerPrefs.SetInt("Game Quality",1);
		PlayerPrefs.SetInt("Game Controls",0);
		PlayerPrefs.SetInt("Game Traffic",1);
		PlayerPrefs.SetInt("Game Resolution",0);
		PlayerPrefs.SetInt("Game Color Correction",1);
		PlayerPrefs.SetFloat("Game Sounds",1);
		PlayerPrefs.SetFloat("Game Music",1);
		PlayerPrefs.SetInt("Game Camera Distance",150);
		PlayerPrefs.SetFloat("UpDown Car 1",Suspensions[0]);
		PlayerPrefs.SetFloat("UpDown Car 2",Suspensions[1]);
		PlayerPrefs.SetFloat("UpDown Car 3",Suspensions[2]);
		PlayerPrefs.SetInt("Money",25);
		PlayerPrefs.SetInt("InitialSettings",5);
		Loading.GameLoading("Garage");
		Time.timeScale=1;
		AudioListener.pause=false;
	}
	public void MediumGraphics(){
		PlayerPrefs.SetInt("Game Quality",3);
		PlayerPrefs.SetInt("Game Controls",0);
		PlayerPrefs.SetInt("Game Traffic",0);
		PlayerPrefs.SetInt("Game Resolution",2);
		PlayerPrefs.SetInt("Game Color Correction",1);
		PlayerPrefs.SetFloat("Game Sounds",1);
		PlayerPrefs.SetFloat("Game Music",1);
		PlayerPrefs.SetInt("Game Camera Distance",500);
		PlayerPrefs.SetFloat("UpDown Car 1",Suspensions[0]);
		PlayerPrefs.SetFloat("UpDown Car 2",Suspensions[1]);
		PlayerPrefs.SetFloat("UpDown Car 3",Suspensions[2]);
		PlayerPrefs.SetInt("Money",25);
		PlayerPrefs.SetInt("InitialSettings",5);
		Loading.GameLoading("Garage");
		Time.timeScale=1;
		AudioListener.pause=false;
	}
	public void UltraGraphics(){
		PlayerPrefs.SetInt("Game Quality",4);
		PlayerPrefs.SetInt("Game Controls",0);
		PlayerPrefs.SetInt("Game Traffic",0);
		PlayerPrefs.SetInt("Game Resolution",3);
		PlayerPrefs.SetInt("Game Color Correction",0);
		PlayerPrefs.SetFloat("Game Sounds",1);
		PlayerPrefs.SetFloat("Game Music",1);
		PlayerPrefs.SetInt("Game Camera Distance",1000);
		PlayerPrefs.SetFloat("UpDown Car 1",Suspensions[0]);
		PlayerPrefs.SetFloat("UpDown Car 2",Suspensions[1]);
		PlayerPrefs.SetFloat("UpDown Car 3",Suspensions[2]);
		PlayerPrefs.SetInt("Money",25);
		PlayerPrefs.SetInt("InitialSettings",5);
		Loading.GameLoading("Garage");
		Time.timeScale=1;
		AudioListener.pause=false;
	}
}
