/*
 * Binds the options menu to PlayerPrefs and the running game. Start loads each saved choice into
 * the sliders and dropdowns. Update then applies every widget value and writes it back each frame.
 * It uses the object named Music, the traffic root named Artificial Intelligence, the AndroidPhone
 * on this object and each camera's ColorCorrectionCurves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class Settings : MonoBehaviour {
	
	public Slider SliderMusic;
	
	public Slider SliderCameraDistance;
	
	public Slider SliderGameSounds;
	
	public Dropdown DropdownQuality;
	
	public Dropdown DropdownControls;
	
	public Dropdown DropdownResolution;
	
	public Dropdown DropdownColorCorrection;
	
	public Dropdown DropdownTraffic;
	
	private AudioSource Muzik;
	
	private GameObject ArtificialIntelligence;
	
	public Camera[] Kameralar;
	
	void Start ()
    {
		Muzik = GameObject.Find("Music").GetComponent<AudioSource>();
		ArtificialIntelligence = GameObject.Find("Artificial Intelligence");
		DropdownQuality.value = PlayerPrefs.GetInt("Game Quality");
		DropdownControls.value = PlayerPrefs.GetInt("Game Controls");
		DropdownTraffic.value = PlayerPrefs.GetInt("Game Traffic");
		DropdownResolution.value = PlayerPrefs.GetInt("Game Resolution");
		DropdownColorCorrection.value = PlayerPrefs.GetInt("Game Color Correction");
		SliderGameSounds.value = PlayerPrefs.GetFloat("Game Sounds");
		SliderMusic.value = PlayerPrefs.GetFloat("Game Music");
		// Distance is stored as an int, so 350.7 is saved and restored as 350.
		SliderCameraDistance.value = PlayerPrefs.GetInt("Game Camera Distance");
	}
	
	void Update ()
    {
		// Each camera's far clip plane follows the slider, so a lower distance hides everything
		// beyond it.
		for (int i = 0; i < Kameralar.Length; i++) 
		{
			Kameralar[i].farClipPlane = SliderCameraDistance.value;
			PlayerPrefs.SetInt("Game Camera Distance", (int)SliderCameraDistance.value);	
		}
		
		// In the Garage scene the control choice is saved but not passed to AndroidPhone.
		if(Application.loadedLevelName != "Garage")
		{
		GetComponent<AndroidPhone>().Kontrol = DropdownControls.value;
		}
		
		PlayerPrefs.SetInt("Game Controls", DropdownControls.value);
		
		Muzik.volume = SliderMusic.value;
		PlayerPrefs.SetFloat("Game Music", SliderMusic.value);
		
		AudioListener.volume = SliderGameSounds.value;
		PlayerPrefs.SetFloat("Game Sounds", SliderGameSounds.value);
		// Traffic 0 enables the traffic root and 1 disables it, but only in the City scene;
		// elsewhere the choice is just saved.
		if(DropdownTraffic.value == 0)
		{
            if (Application.loadedLevelName == "City")
            {
                ArtificialIntelligence.SetActive(true);
            }
            PlayerPrefs.SetInt("Game Traffic", 0);
		}
		else if(DropdownTraffic.value == 1)
		{
            if (Application.loadedLevelName == "City")
            {
                ArtificialIntelligence.SetActive(false);
            }
            PlayerPrefs.SetInt("Game Traffic", 1);
		}
		
		for (int i = 0; i < Kameralar.Length; i++) 
		{
		// Index 0 enables the colour correction effect on every camera and 1 disables it. Each
		// camera needs a ColorCorrectionCurves component.
		if(DropdownColorCorrection.value == 0)
		{
			Kameralar[i].GetComponent<ColorCorrectionCurves>().enabled = true;
			PlayerPrefs.SetInt("Game Color Correction", 0);
		}
		if(DropdownColorCorrection.value == 1)
		{
			Kameralar[i].GetComponent<ColorCorrectionCurves>().enabled = false;
			PlayerPrefs.SetInt("Game Color Correction" , 1);
		}
		}
		// Indices 0 to 3 give fullscreen 640x360, 800x480, 1024x600 and 1280x720, and the
		// resolution is set again every frame.
		if(DropdownResolution.value == 0)
		{
			Screen.SetResolution(640, 360, true);	
			PlayerPrefs.SetInt("Game Resolution", DropdownResolution.value);
		}
		
		else if(DropdownResolution.value == 1)
		{
			Screen.SetResolution(800, 480, true);	
			PlayerPrefs.SetInt("Game Resolution", DropdownResolution.value);
		}
		
		else if(DropdownResolution.value == 2)
		{
			Screen.SetResolution(1024, 600, true);	
			PlayerPrefs.SetInt("Game Resolution", DropdownResolution.value);
		}
		
		else if(DropdownResolution.value == 3)
		{
			Screen.SetResolution(1280, 720, true);	
			PlayerPrefs.SetInt("Game Resolution", DropdownResolution.value);
		}
	
		//Quality Scripts
		if(DropdownQuality.value == 0)
		{
			QualitySettings.SetQualityLevel(0);
			PlayerPrefs.SetInt("Game Quality", DropdownQuality.value);
		}
		else if(DropdownQuality.value == 1)
		{
			QualitySettings.SetQualityLevel(1);
			PlayerPrefs.SetInt("Game Quality", DropdownQuality.value);
		}
		else if(DropdownQuality.value == 2)
		{
			QualitySettings.SetQualityLevel(2);
			PlayerPrefs.SetInt("Game Quality", DropdownQuality.value);
		}
		else if(DropdownQuality.value == 3)
		{
			QualitySettings.SetQualityLevel(3);
			PlayerPrefs.SetInt("Game Quality", DropdownQuality.value);
		}
		else if(DropdownQuality.value == 4)
		{
			QualitySettings.SetQualityLevel(4);	
			PlayerPrefs.SetInt("Game Quality", DropdownQuality.value);
		}
		else if(DropdownQuality.value == 5)
		{
			QualitySettings.SetQualityLevel(5);	
			PlayerPrefs.SetInt("Game Quality", DropdownQuality.value);
		}
	}
}
