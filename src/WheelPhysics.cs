/*
 * Positions and spins a visible wheel to match its WheelCollider. Each physics step, a raycast
 * places the wheel on the ground, or at full suspension drop if nothing is hit. The wheel's
 * rotation combines rolling from rpm with the collider's steer angle, scaled by a factor that
 * Update eases between 1 and 3 at 3 per second. The factor rises toward 3 while speed, measured as
 * velocity times 2.6, is above 40.
 */
using UnityEngine;

public class WheelPhysics : MonoBehaviour {
	public WheelCollider WheelCollider;
	public GameObject Car;
	
	private float SteerFactor;
	private float Mph;
	private float RotationValue;
	private Vector3 Center;
	private RaycastHit hit;

	void Update () {
		//Speed Limit Steer Angle
		Mph = Car.GetComponent<Rigidbody>().velocity.magnitude * 2.6F;//Speed
		if(Mph>40){
			SteerFactor=SteerFactor+Time.deltaTime * 3;
			if(SteerFactor>3){
				SteerFactor=3;
			}
		}
		else{
			SteerFactor=SteerFactor-Time.deltaTime * 3;
			if(SteerFactor<1){
				SteerFactor=1;
			}
		}
	}
	void FixedUpdate () {
		Suspansion();
		Alignment();
	}

	void Suspansion (){
		Center = WheelCollider.transform.TransformPoint(WheelCollider.center);
		if(Physics.Raycast(Center, -WheelCollider.transform.up, out hit, WheelCollider.suspensionDistance+WheelCollider.radius)){	
			transform.position = hit.point+(WheelCollider.transform.up*WheelCollider.radius);}	
		else{
			transform.position = Center -(WheelCollider.transform.up*WheelCollider.suspensionDistance);}
	}

	void Alignment (){
		transform.rotation = WheelCollider.transform.rotation * Quaternion.Euler(RotationValue, WheelCollider.steerAngle*SteerFactor, 0);
		// Multiplying rpm by 6 gives degrees per second, since one turn per minute is 360 degrees
		// over 60 seconds.
		RotationValue+= WheelCollider.rpm * 6 * Time.deltaTime;
	}
}
