/*
 * Every frame, fixes each listed wheel collider's steer angle at -15 degrees.
 */
using UnityEngine;

public class SteerWheels : MonoBehaviour {

	public WheelCollider[] Wheels;
	void Awake () {
			
	}
	void Update () {
		for(int i = 0; i < Wheels.Length; ++i){
			Wheels[i].steerAngle=-15;}	
	}
}
