/*
 * Adds 0.1 to the score on each physics step where WheelColliderRR's sideways slip exceeds 0.25.
 * It saves money as the starting balance plus the whole part of the score, so 25 plus a score of
 * 3.4 saves 28.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {
	
	public Text ScoreWriting;
	public float ScoreNumber;
	private CarPhysics Player;
	private int Money;
	void Start () {
		Player=GameObject.FindGameObjectWithTag("Player").GetComponent<CarPhysics>();
		Money= PlayerPrefs.GetInt("Money");
	}
	void FixedUpdate () {
		ScoreWriting.text =ScoreNumber.ToString("$0000");
		WheelHit wheelHit;
		Player.WheelColliderRR.GetGroundHit(out wheelHit);	
		if (Mathf.Abs(wheelHit.sidewaysSlip) > 0.25f)
		{
			ScoreNumber+=0.1F;
			PlayerPrefs.SetInt("Money",Money+(int)ScoreNumber);
		}
	}
}
