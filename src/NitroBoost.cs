/*
 * Toggles a nitro boost. The boost drains a fill gauge while active and raises the player car's
 * top speed and torque; the gauge refills while the boost is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class NitroBoost : MonoBehaviour {
	private CarPhysics Player;
	private AndroidPhone Android;
	private GameObject Boost;
	private bool isBoost;
	public Image BoostSlider;
	public GameObject BoostGraphics;
	//speedUp speed
	public float MaxSpeed;
	public float EngineTorque;
	private float MaxSpeedPlayer;
	private float EngineTorquePlayer;
	void Start () {
		Android = GetComponent<AndroidPhone>();
		Boost = GameObject.FindGameObjectWithTag("Boost");
		Player = GameObject.FindGameObjectWithTag("Player").GetComponent<CarPhysics>();
		EngineTorquePlayer=Player.EngineTorque;
		MaxSpeedPlayer=Player.MaxSpeed;
		// MaxSpeed and EngineTorque start as inspector bonuses and become absolute targets here.
		// For example, a bonus of 20 on a base speed of 150 gives 170.
		MaxSpeed +=MaxSpeedPlayer;
		EngineTorque +=EngineTorquePlayer;
	}
	
	void Update () {
		if (isBoost){
			if (BoostSlider.fillAmount > 0){
				if(Android.Vertical<0.5F){
					Android.Vertical+=0.5F;}
				BoostGraphics.GetComponent<Image>().enabled=true;
				// The gauge drains at 0.003 per frame and refills at 0.001, so a full gauge lasts
				// about 333 frames and takes about 1000 frames to refill. An empty gauge turns the
				// boost off.
				BoostSlider.fillAmount -= 0.003f;
				Boost.SetActive(true);
				Player.MaxSpeed=MaxSpeed;
				Player.EngineTorque=EngineTorque;
			}
			else{
				isBoost = false;
			}
		}
		else{
			BoostGraphics.GetComponent<Image>().enabled=false;
			BoostSlider.fillAmount += 0.001f;
			Boost.SetActive(false);
			Player.MaxSpeed=MaxSpeedPlayer;
			Player.EngineTorque=EngineTorquePlayer;
		}
		if (BoostSlider.fillAmount > 1){
			BoostSlider.fillAmount = 1;
		}
		if (BoostSlider.fillAmount < 0){
			BoostSlider.fillAmount = 0;
		}
		
	}
	public void Turbo () {
		isBoost = !isBoost;
	}
}
