/*
 * Drives a four-wheel WheelCollider car each physics step. It reads steering, throttle and brake
 * either from the keyboard axes or from an AndroidPhone component on the "Features" object, and
 * turns them into rear-wheel motor torque, front-wheel steer angles and brake torque. Update
 * derives Mph, Kmh and the forward sign PositionZ from the rigidbody. FixedUpdate calls fourteen
 * settings methods in a fixed order, so later steps read the Horizontal, Vertical and Brake values
 * that ControlSettings wrote in the same step. SimulatorSettings picks a friction profile by the
 * Physics index and rewrites the steering limits that SteerSetting reads on the next step.
 */
using UnityEngine;

public class CarPhysics : MonoBehaviour
{
	[Header("Wheel Settings")]
	public WheelCollider WheelColliderFL;
	public WheelCollider WheelColliderFR;
	public WheelCollider WheelColliderRL;
	public WheelCollider WheelColliderRR;

	[Header("Configurations")]	
	public int CurrentGear;	
	
	/// <summary>
	/// Upper Mph bound of each gear, read as ascending. GearsSetting picks the first entry above
	/// the current Mph and indexes element zero, so the array needs at least one entry.
	/// </summary>
	public int[] GearRatio;	
	
	[HideInInspector]
	public bool Brake;
	
	[HideInInspector]
	public bool Smoke;

	[Header("Steer Settings")]
	public float SteerAngle = 10f;
	
	/// <summary>
	/// SteerSetting uses one limit per speed band: Min below 40 Mph, Middle for 40–63, Max for
	/// 63–100 and High above 100. SimulatorSettings overwrites all four every physics step for
	/// Physics 0 to 5, so Inspector edits to them do not last.
	/// </summary>
	public float MinSteeringAngle = 15f;
	
	public float MiddleSteeringAngle = 5f;
	
	public float MaxSteeringAngle = 3.5f;
	
	public float HighSteeringAngle = 3.5f;
	
	/// <summary>
	/// Scale for the anti-roll force. By default, a travel difference of 1 between the two wheels
	/// of an axle gives 10000, pushed up on one wheel and down on the other.
	/// </summary>
	public float AntiRoll = 10000f;
	
	/// <summary>
	/// Motor torque each rear wheel receives at full Vertical input.
	/// </summary>
	public float EngineTorque = 600f;
	
	/// <summary>
	/// MaxSpeed and BackSpeed are the Mph values at which MotorSettings zeroes forward or reverse
	/// torque.
	/// </summary>
	public float MaxSpeed = 150f;
	
	public float BackSpeed = 40f;
	
	public float BrakeTorgue = 500f;

	public Transform COM;

	public float chassisVerticalLean = 4f;

	public float chassisHorizontalLean = 4f;

	public GameObject chassis;

	/// <summary>
	/// Sideways friction stiffness that SimulatorSettings eases toward a per-profile target. It is
	/// copied into the curve before being adjusted, so the wheels get the previous step's value.
	/// </summary>
	private float WheelColliderSlip = 2f;

	[HideInInspector]
	public int Physics = 1;

	private float SlipMph = 300f;

	public GameObject SteeringWheel;

	/// <summary>
	/// Smoothed chassis roll in degrees, kept within -3 to 3 by ChassisSetting.
	/// </summary>
	private float horizontalLean;
	
	private float verticalLean;

	private Rigidbody Rigidbody;
	
	[Header("Lights Settings")]
	public GameObject HeadLights;
	
	public GameObject BrakeLights;
	
	public GameObject BackLights;
	
	[HideInInspector]
	public bool BrakeLight;
	
	[HideInInspector]
	public bool FrontLight;
	
	[HideInInspector]
	public bool BackLight;
	
	[Header("Sound Settings")]
	public AudioSource Engine;
	
	public AudioSource Speed;
	
	public AudioSource Crash;
	
	public AudioSource Skid;

	[Header("Prefab Settings")]
	public GameObject Skidmarks;
	
	public GameObject Sparklet;
	
	public GameObject ExhaustFire;

	[Header("Smoke Settings")]
	public ParticleEmitter[] SkidSmoker;
	
	public ParticleEmitter[] NormalExhaustGas;
	
	public ParticleEmitter[] HeavyExhaustGas;
	
	[HideInInspector]
	public float Horizontal;
	
	[HideInInspector]
	public float Vertical;
	
	[HideInInspector]
	public float Mph;
	
	[HideInInspector]
	public float Kmh;

	/// <summary>
	/// Every physics step reads from this object, so the scene needs a GameObject named "Features"
	/// that carries an AndroidPhone.
	/// </summary>
	private AndroidPhone Android;

	/// <summary>
	/// Forward component of local velocity, clamped to -1..1. Only its sign is used: positive when
	/// rolling forward, negative when rolling backward.
	/// </summary>
	private float PositionZ;

	/// <summary>
	/// Countdown for exhaust backfire. It drains at three units per second under heavy throttle, so
	/// starting from 15 the first flame appears after about 5 seconds with Vertical above 0.5.
	/// </summary>
	private float TimerExhaust = 15f;

	private void Awake()
	{
		Android = GameObject.Find("Features").GetComponent<AndroidPhone>();
	}

	private void Start()
	{
		Rigidbody = GetComponent<Rigidbody>();
		// Caps the body's spin at 5 radians per second.
		Rigidbody.maxAngularVelocity = 5f;
		// COM's local position is scaled per axis by this object's local scale. ChassisSetting
		// reapplies the same value every physics step.
		Rigidbody.centerOfMass = new Vector3(COM.localPosition.x * transform.localScale.x, COM.localPosition.y * transform.localScale.y, COM.localPosition.z * transform.localScale.z);
	}

	private void Update()
	{
		Vector3 localVelocity = gameObject.transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
		// Converting velocity into local space lets the sign of z tell forward motion from
		// backward.
		PositionZ = Mathf.Clamp(localVelocity.z, -1f, 1f);
		// Both speeds scale total speed, not just forward speed, so sliding sideways also counts.
		// For example, 10 m/s gives Mph 26 and Kmh 39.
		Mph = GetComponent<Rigidbody>().velocity.magnitude * 2.6f;
		Kmh = GetComponent<Rigidbody>().velocity.magnitude * 3.9f;
		// LerpAngle clamps its t, and both ends lie within 0–360, so volume rises linearly from 0
		// to 0.5 as Mph nears 150. For example, Mph 75 gives 0.25.
		Speed.GetComponent<AudioSource>().volume = Mathf.LerpAngle(0f, 0.5f, Mph / 150f);
	}

	private void FixedUpdate()
	{
		// ControlSettings must run first, because every later step reads the Horizontal, Vertical,
		// Brake and Smoke it writes. SteerSetting runs before SimulatorSettings, so it uses the
		// steering limits set on the previous step.
		ControlSettings();
		MotorSettings();
		SteerSetting();
		GearsSetting();
		SkidSetting();
		WheelSmokeSetting();
		HeavySettings();
		LightSetting();
		BrakeSetting();
		SimulatorSettings();
		WheelCamberSetting();
		AntiRollBars();
		ChassisSetting();
		BackFireSettings();
	}

	/// <summary>
	/// Fills Horizontal, Vertical, Brake, Smoke and BrakeLight from the keyboard when
	/// Android.AndroidControl is false, and from the AndroidPhone fields otherwise. Space or
	/// HandBrake sets all three flags. S or Android.Brake brakes without smoke only while moving
	/// forward (PositionZ &gt; 0), so holding it at rest or while rolling back leaves Brake false
	/// and lets negative Vertical drive the car backward.
	/// </summary>
	private void ControlSettings()
	{
		if (!Android.AndroidControl)
		{
			Horizontal = Input.GetAxis("Horizontal");
			Vertical = Input.GetAxis("Vertical");
			if (Input.GetKey(KeyCode.Space))
			{
				Brake = true;
				Smoke = true;
				BrakeLight = true;
			}
			else if (Input.GetKey(KeyCode.S) && Mph > 0f && PositionZ > 0f)
			{
				Brake = true;
				BrakeLight = true;
			}
			else
			{
				Brake = false;
				BrakeLight = false;
				Smoke = false;
			}
		}
		if (Android.AndroidControl)
		{
			if (Android.HandBrake)
			{
				Brake = true;
				Smoke = true;
				BrakeLight = true;
			}
			else if (Android.Brake && Mph > 0f && PositionZ > 0f)
			{
				Brake = true;
				BrakeLight = true;
			}
			else
			{
				Brake = false;
				BrakeLight = false;
				Smoke = false;
			}
			// Kontrol picks the steering source: 1 reads the steering control's clamped value, 2
			// the on-screen Horizontal, 3 device tilt, and any other value the on-screen
			// Horizontal. Vertical always comes from Android.Vertical.
			if (Android.Kontrol == 1)
			{
				Horizontal = Android.SteeringControl.GetClampedValue();
				Vertical = Android.Vertical;
			}
			else if (Android.Kontrol == 2)
			{
				Horizontal = Android.Horizontal;
				Vertical = Android.Vertical;
				// In mode 2, Gas is kept as the inverse of Back on every step.
				if (!Android.Back)
				{
					Android.Gas = true;
				}
				else
				{
					Android.Gas = false;
				}
			}
			else if (Android.Kontrol == 3)
			{
				// A tilt x of 0.5 already gives Horizontal 1. Larger tilts push Horizontal past 1,
				// and the wheels then steer beyond SteerAngle.
				Horizontal = Input.acceleration.x * 2f;
				Vertical = Android.Vertical;
			}
			else
			{
				Horizontal = Android.Horizontal;
				Vertical = Android.Vertical;
			}
		}
	}

	/// <summary>
	/// Rear-wheel drive: both rear wheels get EngineTorque times Vertical, so negative Vertical
	/// gives reverse torque. Mph is unsigned, so the reverse cap also applies while still rolling
	/// forward. For example, pulling back at 50 Mph leaves zero torque, and slowing down is left to
	/// BrakeSetting.
	/// </summary>
	private void MotorSettings()
	{
		WheelColliderRL.motorTorque = EngineTorque * Vertical;
		WheelColliderRR.motorTorque = EngineTorque * Vertical;
		// Engine volume runs from 0.3 at zero throttle to 0.8 at full throttle. Negative Vertical
		// is clamped to 0.3.
		Engine.GetComponent<AudioSource>().volume = Mathf.LerpAngle(0.3f, 0.8f, Vertical);
		if (WheelColliderRL.motorTorque >= 1f && Mph >= MaxSpeed)
		{
			WheelColliderRL.motorTorque = 0f;
			WheelColliderRR.motorTorque = 0f;
		}
		if (WheelColliderRL.motorTorque <= -1f && Mph >= BackSpeed)
		{
			WheelColliderRL.motorTorque = 0f;
			WheelColliderRR.motorTorque = 0f;
		}
	}

	/// <summary>
	/// Gives both front wheels the same steer angle and turns the steering-wheel model up to 70
	/// degrees each way. With the default 0.02 s fixed step, SteerAngle moves 0.08 degrees per
	/// step. It rises toward MinSteeringAngle below 40 Mph and falls toward the current band's
	/// limit above that. If the angle is already under that limit, the clamp lifts it there at
	/// once. At exactly 40, 63 or 100 Mph no branch matches and the angle is left unchanged.
	/// </summary>
	private void SteerSetting()
	{
		WheelColliderFL.steerAngle = SteerAngle * Horizontal;
		WheelColliderFR.steerAngle = SteerAngle * Horizontal;
		// Only the z rotation is driven; x and y keep their current local Euler values.
		SteeringWheel.GetComponent<Transform>().localRotation = Quaternion.Euler(SteeringWheel.GetComponent<Transform>().localEulerAngles.x, SteeringWheel.GetComponent<Transform>().localEulerAngles.y, -Horizontal * 70f);
		if (Mph < 40f)
		{
			SteerAngle += Time.deltaTime * 4f;
			if (SteerAngle >= MinSteeringAngle)
			{
				SteerAngle = MinSteeringAngle;
			}
		}
		else if (Mph > 40f && Mph < 63f)
		{
			SteerAngle -= Time.deltaTime * 4f;
			if (SteerAngle <= MiddleSteeringAngle)
			{
				SteerAngle = MiddleSteeringAngle;
			}
		}
		else if (Mph > 63f && Mph < 100f)
		{
			SteerAngle -= Time.deltaTime * 4f;
			if (SteerAngle <= MaxSteeringAngle)
			{
				SteerAngle = MaxSteeringAngle;
			}
		}
		else if (Mph > 100f)
		{
			SteerAngle -= Time.deltaTime * 4f;
			if (SteerAngle <= HighSteeringAngle)
			{
				SteerAngle = HighSteeringAngle;
			}
		}
	}

	/// <summary>
	/// Skid audio and skidmarks follow the right-rear wheel's sideways slip only. Above 0.05 the
	/// sound is unmuted, at volume 0.5 below 0.07 and 0.8 otherwise, and above 0.08 skidmarks are
	/// enabled too. Between 0.05 and 0.08, skidmarks keep their previous state.
	/// </summary>
	private void SkidSetting()
	{
		WheelHit wheelHit;
		WheelColliderRR.GetGroundHit(out wheelHit);
		if (Mathf.Abs(wheelHit.sidewaysSlip) > 0.05f)
		{
			Skid.GetComponent<AudioSource>().mute = false;
			if (Mathf.Abs(wheelHit.sidewaysSlip) < 0.07f)
			{
				Skid.GetComponent<AudioSource>().volume = 0.5f;
			}
			else
			{
				Skid.GetComponent<AudioSource>().volume = 0.8f;
			}
			if (Mathf.Abs(wheelHit.sidewaysSlip) > 0.08f)
			{
				Skidmarks.gameObject.SetActive(true);
			}
		}
		else if (Brake && Mph > 15f)
		{
			if (Smoke)
			{
				Skid.GetComponent<AudioSource>().mute = false;
			}
			Skidmarks.gameObject.SetActive(true);
		}
		else
		{
			Skid.GetComponent<AudioSource>().mute = true;
			Skidmarks.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Every emitter follows one decision taken from the right-rear wheel: emit when sideways slip
	/// exceeds 0.25, or when Smoke is set above 15 Mph.
	/// </summary>
	private void WheelSmokeSetting()
	{
		for (int i = 0; i < SkidSmoker.Length; i++)
		{
			WheelHit wheelHit;
			WheelColliderRR.GetGroundHit(out wheelHit);
			if (Mathf.Abs(wheelHit.sidewaysSlip) > 0.25f)
			{
				SkidSmoker[i].emit = true;
			}
			else if (Smoke && Mph > 15f)
			{
				SkidSmoker[i].emit = true;
			}
			else
			{
				SkidSmoker[i].emit = false;
			}
		}
	}

	/// <summary>
	/// Normal exhaust emits below 20 Mph. Heavy exhaust emits only below 10 Mph with throttle over
	/// 0.1, so pulling away from rest shows both.
	/// </summary>
	private void HeavySettings()
	{
		if (Mph < 20f)
		{
			for (int i = 0; i < NormalExhaustGas.Length; i++)
			{
				NormalExhaustGas[i].emit = true;
			}
		}
		else
		{
			for (int i = 0; i < NormalExhaustGas.Length; i++)
			{
				NormalExhaustGas[i].emit = false;
			}
		}
		if (Mph < 10f && Vertical > 0.1f)
		{
			for (int i = 0; i < HeavyExhaustGas.Length; i++)
			{
				HeavyExhaustGas[i].emit = true;
			}
		}
		else
		{
			for (int i = 0; i < HeavyExhaustGas.Length; i++)
			{
				HeavyExhaustGas[i].emit = false;
			}
		}
	}

	private void LightSetting()
	{
		// Brake lights show when the car is stopped without throttle (Vertical under 0.1 and Mph
		// under 1) or while braking.
		if ((Vertical < 0.1 && Mph < 1f) || (Brake && BrakeLight))
		{
			BrakeLights.gameObject.SetActive(true);
		}
		else
		{
			BrakeLights.gameObject.SetActive(false);
		}
		// Headlights only mirror FrontLight, which nothing in this class writes.
		if (FrontLight)
		{
			HeadLights.gameObject.SetActive(true);
		}
		else
		{
			HeadLights.gameObject.SetActive(false);
		}
		// Reverse lights and BackLight need both reverse input and actual backward motion.
		if (Vertical < 0f && PositionZ < 0f)
		{
			BackLight = true;
			BackLights.gameObject.SetActive(true);
		}
		else
		{
			BackLight = false;
			BackLights.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Braking puts BrakeTorgue on all four wheels and raises linear drag from 0.05 to 0.55.
	/// Releasing clears both, so brake torque set anywhere else does not survive this step.
	/// </summary>
	private void BrakeSetting()
	{
		if (Brake)
		{
			Rigidbody.drag = 0.55f;
			WheelColliderFL.brakeTorque = BrakeTorgue;
			WheelColliderFR.brakeTorque = BrakeTorgue;
			WheelColliderRL.brakeTorque = BrakeTorgue;
			WheelColliderRR.brakeTorque = BrakeTorgue;
		}
		else
		{
			Rigidbody.drag = 0.05f;
			WheelColliderFL.brakeTorque = 0f;
			WheelColliderFR.brakeTorque = 0f;
			WheelColliderRL.brakeTorque = 0f;
			WheelColliderRR.brakeTorque = 0f;
		}
	}

	/// <summary>
	/// Picks the gear as the first GearRatio entry greater than Mph, stopping at the last entry. It
	/// then maps Mph within that gear's band to an engine pitch starting at 1. With GearRatio {30,
	/// 60, 90} and Mph 45, the gear is 1, the band 30–60, and pitch (45−30)/30+1 = 1.5. At Mph 15
	/// the gear is 0, the band 0–30, and pitch is also 1.5. Above the last entry, pitch keeps
	/// rising past 2.
	/// </summary>
	private void GearsSetting()
	{
		CurrentGear = 0;
		while (CurrentGear < GearRatio.Length - 1)
		{
			if (GearRatio[CurrentGear] > Mph)
			{
				break;
			}
			CurrentGear++;
		}
		float gearBottom = 0f;
		float gearTop = 0f;
		if (CurrentGear == 0)
		{
			gearBottom = 0f;
			gearTop = GearRatio[CurrentGear];
		}
		else
		{
			gearBottom = GearRatio[CurrentGear - 1];
			gearTop = GearRatio[CurrentGear];
		}
		gearTop = GearRatio[CurrentGear];
		float pitch = (Mph - gearBottom) / (gearTop - gearBottom) + 1f;
		Engine.GetComponent<AudioSource>().pitch = pitch;
	}

	/// <summary>
	/// Builds one sideways friction curve from the Physics profile, assigns it to all four wheels,
	/// and resets the four steering limits. The handbrake is read straight from the Jump button or
	/// Android.HandBrake, not from Brake. Most branches store WheelColliderSlip's current value in
	/// the curve and only then step the field toward the profile target, so stiffness changes reach
	/// the wheels one step later.
	/// </summary>
	private void SimulatorSettings()
	{
		WheelHit wheelHit;
		WheelFrictionCurve wheelFrictionCurve = new WheelFrictionCurve();
		WheelColliderRR.GetGroundHit(out wheelHit);
		if (Physics == 0)
		{
			MinSteeringAngle = 15f;
			MiddleSteeringAngle = 8f;
			MaxSteeringAngle = 6f;
			HighSteeringAngle = 4f;
			// When the right-rear wheel slides over 0.1 above 50 Mph, stiffness eases down 0.005
			// per step to a floor of 0.3. From 2, that takes 340 steps, or 6.8 s at a 0.02 s step.
			if (Mathf.Abs(wheelHit.sidewaysSlip) > 0.1f && Mph > 50f)
			{
				wheelFrictionCurve.extremumSlip = 1f;
				wheelFrictionCurve.extremumValue = 4f;
				wheelFrictionCurve.asymptoteSlip = 1f;
				wheelFrictionCurve.asymptoteValue = 10f;
				wheelFrictionCurve.stiffness = WheelColliderSlip;
				if (WheelColliderSlip > 0.3f)
				{
					WheelColliderSlip -= 0.005f;
					if (WheelColliderSlip <= 0.3f)
					{
						WheelColliderSlip = 0.3f;
					}
				}
				WheelColliderFL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderFR.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRR.sidewaysFriction = wheelFrictionCurve;
			}
			else if (Input.GetButton("Jump") || Android.HandBrake)
			{
				wheelFrictionCurve.extremumSlip = 1f;
				wheelFrictionCurve.extremumValue = 4f;
				wheelFrictionCurve.asymptoteSlip = 1f;
				wheelFrictionCurve.asymptoteValue = 15f;
				wheelFrictionCurve.stiffness = WheelColliderSlip;
				if (WheelColliderSlip > 0.6f)
				{
					WheelColliderSlip += 0.005f;
					if (WheelColliderSlip >= 0.6f)
					{
						WheelColliderSlip = 0.6f;
					}
				}
				WheelColliderFL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderFR.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRR.sidewaysFriction = wheelFrictionCurve;
			}
			else
			{
				wheelFrictionCurve.extremumSlip = 1f;
				wheelFrictionCurve.extremumValue = 4f;
				wheelFrictionCurve.asymptoteSlip = 1f;
				wheelFrictionCurve.asymptoteValue = 15f;
				wheelFrictionCurve.stiffness = WheelColliderSlip;
				// Eases stiffness back toward 2 by 0.005 per step from either side. The 1.99 check
				// snaps the last partial step to exactly 2.
				if (WheelColliderSlip < 2f)
				{
					WheelColliderSlip += 0.005f;
					if (WheelColliderSlip >= 1.99f)
					{
						WheelColliderSlip = 2f;
					}
				}
				else
				{
					WheelColliderSlip -= 0.005f;
					if (WheelColliderSlip <= 2f)
					{
						WheelColliderSlip = 2f;
					}
				}
				WheelColliderFL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderFR.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRR.sidewaysFriction = wheelFrictionCurve;
			}
		}
		if (Physics == 1)
		{
			MinSteeringAngle = 15f;
			MiddleSteeringAngle = 8f;
			MaxSteeringAngle = 6f;
			HighSteeringAngle = 4f;
			if (Input.GetButton("Jump") || Android.HandBrake)
			{
				wheelFrictionCurve.extremumSlip = 1f;
				wheelFrictionCurve.extremumValue = 4f;
				wheelFrictionCurve.asymptoteSlip = 1f;
				wheelFrictionCurve.asymptoteValue = 2f;
				wheelFrictionCurve.stiffness = WheelColliderSlip;
				// Steps stiffness 0.055 per step toward 0.6 from either side and clamps on
				// arrival. For example, from 2 it takes 26 steps.
				if (WheelColliderSlip > 0.6f)
				{
					WheelColliderSlip -= 0.055f;
					if (WheelColliderSlip <= 0.6f)
					{
						WheelColliderSlip = 0.6f;
					}
				}
				else if (WheelColliderSlip < 0.6f)
				{
					WheelColliderSlip += 0.055f;
					if (WheelColliderSlip >= 0.6f)
					{
						WheelColliderSlip = 0.6f;
					}
				}
				WheelColliderFL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderFR.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRR.sidewaysFriction = wheelFrictionCurve;
			}
			else
			{
				wheelFrictionCurve.extremumSlip = 1f;
				wheelFrictionCurve.extremumValue = 4f;
				wheelFrictionCurve.asymptoteSlip = 1f;
				wheelFrictionCurve.asymptoteValue = 15f;
				wheelFrictionCurve.stiffness = WheelColliderSlip;
				// The curve keeps the old value for this step. The field then jumps to 6, so from
				// the next step the wheels run at stiffness 6 until the handbrake is held again.
				WheelColliderSlip = 6f;
				WheelColliderFL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderFR.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRR.sidewaysFriction = wheelFrictionCurve;
			}
		}
		if (Physics == 2)
		{
			MinSteeringAngle = 15f;
			MiddleSteeringAngle = 10f;
			MaxSteeringAngle = 8f;
			HighSteeringAngle = 6f;
			// The handbrake uses a fixed stiffness of 0.6 and leaves WheelColliderSlip alone, so
			// releasing resumes from the stored value.
			if (Input.GetButton("Jump") || Android.HandBrake)
			{
				wheelFrictionCurve.extremumSlip = 1f;
				wheelFrictionCurve.extremumValue = 4f;
				wheelFrictionCurve.asymptoteSlip = 1f;
				wheelFrictionCurve.asymptoteValue = 15f;
				wheelFrictionCurve.stiffness = 0.6f;
				WheelColliderFL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderFR.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRR.sidewaysFriction = wheelFrictionCurve;
			}
			else
			{
				wheelFrictionCurve.extremumSlip = 1f;
				wheelFrictionCurve.extremumValue = 4f;
				wheelFrictionCurve.asymptoteSlip = 1f;
				wheelFrictionCurve.asymptoteValue = 7f;
				wheelFrictionCurve.stiffness = WheelColliderSlip;
				// Steps of 1 toward the 0.1 target, clamped on arrival. From 2, that gives 1 and
				// then 0.1.
				if (WheelColliderSlip < 0.1f)
				{
					WheelColliderSlip += 1f;
					if (WheelColliderSlip >= 0.1f)
					{
						WheelColliderSlip = 0.1f;
					}
				}
				else
				{
					WheelColliderSlip -= 1f;
					if (WheelColliderSlip <= 0.1f)
					{
						WheelColliderSlip = 0.1f;
					}
				}
				WheelColliderFL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderFR.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRR.sidewaysFriction = wheelFrictionCurve;
			}
		}
		if (Physics == 3)
		{
			MinSteeringAngle = 15f;
			MiddleSteeringAngle = 10f;
			MaxSteeringAngle = 8f;
			HighSteeringAngle = 6f;
			if (Input.GetButton("Jump") || Android.HandBrake)
			{
				// This profile uses a short curve, peaking at slip 0.25 and flattening at 0.5 with
				// value 1, and sets handbrake stiffness to 0.2.
				wheelFrictionCurve.extremumSlip = 0.25f;
				wheelFrictionCurve.extremumValue = 1f;
				wheelFrictionCurve.asymptoteSlip = 0.5f;
				wheelFrictionCurve.asymptoteValue = 1f;
				wheelFrictionCurve.stiffness = 0.2f;
				WheelColliderFL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderFR.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRR.sidewaysFriction = wheelFrictionCurve;
			}
			else
			{
				wheelFrictionCurve.extremumSlip = 0.25f;
				wheelFrictionCurve.extremumValue = 1f;
				wheelFrictionCurve.asymptoteSlip = 0.5f;
				wheelFrictionCurve.asymptoteValue = 1f;
				wheelFrictionCurve.stiffness = WheelColliderSlip;
				if (WheelColliderSlip < 0.5f)
				{
					WheelColliderSlip += 1f;
					if (WheelColliderSlip >= 0.5f)
					{
						WheelColliderSlip = 0.5f;
					}
				}
				else
				{
					WheelColliderSlip -= 1f;
					if (WheelColliderSlip <= 0.5f)
					{
						WheelColliderSlip = 0.5f;
					}
				}
				WheelColliderFL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderFR.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRR.sidewaysFriction = wheelFrictionCurve;
			}
		}
		if (Physics == 4)
		{
			MinSteeringAngle = 15f;
			MiddleSteeringAngle = 10f;
			MaxSteeringAngle = 8f;
			HighSteeringAngle = 6f;
			if (Input.GetButton("Jump") || Android.HandBrake)
			{
				wheelFrictionCurve.extremumSlip = 1f;
				wheelFrictionCurve.extremumValue = 4f;
				wheelFrictionCurve.asymptoteSlip = 1f;
				wheelFrictionCurve.asymptoteValue = 2f;
				wheelFrictionCurve.stiffness = 0.6f;
				WheelColliderFL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderFR.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRR.sidewaysFriction = wheelFrictionCurve;
			}
			else
			{
				wheelFrictionCurve.extremumSlip = 1f;
				wheelFrictionCurve.extremumValue = 4f;
				wheelFrictionCurve.asymptoteSlip = 1f;
				wheelFrictionCurve.asymptoteValue = 2f;
				wheelFrictionCurve.stiffness = WheelColliderSlip;
				// Same stepping as profile 2, but the target is 0.3.
				if (WheelColliderSlip < 0.3f)
				{
					WheelColliderSlip += 1f;
					if (WheelColliderSlip >= 0.3f)
					{
						WheelColliderSlip = 0.3f;
					}
				}
				else
				{
					WheelColliderSlip -= 1f;
					if (WheelColliderSlip <= 0.3f)
					{
						WheelColliderSlip = 0.3f;
					}
				}
				WheelColliderFL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderFR.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRR.sidewaysFriction = wheelFrictionCurve;
			}
		}
		if (Physics == 5)
		{
			MinSteeringAngle = 15f;
			MiddleSteeringAngle = 8f;
			MaxSteeringAngle = 6f;
			HighSteeringAngle = 4f;
			if (Input.GetButton("Jump") || Android.HandBrake)
			{
				wheelFrictionCurve.extremumSlip = 0.25f;
				wheelFrictionCurve.extremumValue = 1f;
				wheelFrictionCurve.asymptoteSlip = 0.5f;
				wheelFrictionCurve.asymptoteValue = 15f;
				wheelFrictionCurve.stiffness = WheelColliderSlip;
				if (WheelColliderSlip > 0.6f)
				{
					WheelColliderSlip -= 0.055f;
					if (WheelColliderSlip <= 0.6f)
					{
						WheelColliderSlip = 0.6f;
					}
				}
				else if (WheelColliderSlip < 0.6f)
				{
					WheelColliderSlip += 0.055f;
					if (WheelColliderSlip >= 0.6f)
					{
						WheelColliderSlip = 0.6f;
					}
				}
				WheelColliderFL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderFR.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRR.sidewaysFriction = wheelFrictionCurve;
			}
			else
			{
				wheelFrictionCurve.extremumSlip = 0.25f;
				wheelFrictionCurve.extremumValue = 1f;
				wheelFrictionCurve.asymptoteSlip = 0.5f;
				wheelFrictionCurve.asymptoteValue = 15f;
				wheelFrictionCurve.stiffness = WheelColliderSlip;
				// Steps of 1 toward 2 from either side, clamped on arrival.
				if (WheelColliderSlip < 2f)
				{
					WheelColliderSlip += 1f;
					if (WheelColliderSlip >= 2f)
					{
						WheelColliderSlip = 2f;
					}
				}
				else
				{
					WheelColliderSlip -= 1f;
					if (WheelColliderSlip <= 2f)
					{
						WheelColliderSlip = 2f;
					}
				}
				WheelColliderFL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderFR.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRL.sidewaysFriction = wheelFrictionCurve;
				WheelColliderRR.sidewaysFriction = wheelFrictionCurve;
			}
		}
	}

	/// <summary>
	/// For each axle, travel is the suspension extension as a fraction of suspensionDistance: the
	/// contact point's depth below the wheel transform, minus the radius. A wheel in the air keeps
	/// travel 1. With FL at 0.3 and FR at 0.7, the force is (0.3−0.7)×10000 = −4000. That pushes FL
	/// up by 4000 and FR down, resisting the roll. Forces are applied only at grounded wheels.
	/// </summary>
	private void AntiRollBars()
	{
		WheelHit frontHit;
		float travelFL = 1f;
		float travelFR = 1f;
		bool groundedFL = WheelColliderFL.GetGroundHit(out frontHit);
		if (groundedFL)
		{
			travelFL = (-WheelColliderFL.transform.InverseTransformPoint(frontHit.point).y - WheelColliderFL.radius) / WheelColliderFL.suspensionDistance;
		}
		bool groundedFR = WheelColliderFR.GetGroundHit(out frontHit);
		if (groundedFR)
		{
			travelFR = (-WheelColliderFR.transform.InverseTransformPoint(frontHit.point).y - WheelColliderFR.radius) / WheelColliderFR.suspensionDistance;
		}
		float frontAntiRollForce = (travelFL - travelFR) * AntiRoll;
		if (groundedFL)
		{
			Rigidbody.AddForceAtPosition(WheelColliderFL.transform.up * -frontAntiRollForce, WheelColliderFL.transform.position);
		}
		if (groundedFR)
		{
			Rigidbody.AddForceAtPosition(WheelColliderFR.transform.up * frontAntiRollForce, WheelColliderFR.transform.position);
		}
		WheelHit rearHit;
		float travelRL = 1f;
		float travelRR = 1f;
		bool groundedRL = WheelColliderRL.GetGroundHit(out rearHit);
		if (groundedRL)
		{
			travelRL = (-WheelColliderRL.transform.InverseTransformPoint(rearHit.point).y - WheelColliderRL.radius) / WheelColliderRL.suspensionDistance;
		}
		bool groundedRR = WheelColliderRR.GetGroundHit(out rearHit);
		if (groundedRR)
		{
			travelRR = (-WheelColliderRR.transform.InverseTransformPoint(rearHit.point).y - WheelColliderRR.radius) / WheelColliderRR.suspensionDistance;
		}
		float rearAntiRollForce = (travelRL - travelRR) * AntiRoll;
		if (groundedRL)
		{
			Rigidbody.AddForceAtPosition(WheelColliderRL.transform.up * -rearAntiRollForce, WheelColliderRL.transform.position);
		}
		if (groundedRR)
		{
			Rigidbody.AddForceAtPosition(WheelColliderRR.transform.up * rearAntiRollForce, WheelColliderRR.transform.position);
		}
		// When both rear wheels are grounded, a yaw torque of 5000 times Horizontal is added about
		// the body's up axis, on top of the steered wheels.
		if (groundedRR && groundedRL)
		{
			Rigidbody.AddRelativeTorque(Vector3.up * Horizontal * 5000f);
		}
	}

	/// <summary>
	/// Tilts only the visual chassis. Pitch is minus Vertical in degrees, so full throttle tips it
	/// back 1 degree. Roll eases, at a rate of 3 per second, toward yaw rate times
	/// chassisHorizontalLean. Its sign is opposite to the right-rear slip direction, with zero slip
	/// counted as negative, and the result is clamped to ±3 degrees.
	/// </summary>
	private void ChassisSetting()
	{
		verticalLean = -Vertical;
		WheelHit wheelHit;
		WheelColliderRR.GetGroundHit(out wheelHit);
		float slipSide = Mathf.Clamp(wheelHit.sidewaysSlip, -1f, 1f);
		if (slipSide > 0f)
		{
			slipSide = 1f;
		}
		else
		{
			slipSide = -1f;
		}
		horizontalLean = Mathf.Clamp(Mathf.Lerp(horizontalLean, Mathf.Abs(transform.InverseTransformDirection(Rigidbody.angularVelocity).y) * -slipSide * chassisHorizontalLean, Time.deltaTime * 3f), -3f, 3f);
		Quaternion localRotation = Quaternion.Euler(verticalLean, chassis.transform.localRotation.y + Rigidbody.angularVelocity.z, horizontalLean);
		chassis.transform.localRotation = localRotation;
		// Reapplying the scaled centre of mass every step means moving COM at runtime takes
		// effect.
		Rigidbody.centerOfMass = new Vector3(COM.localPosition.x * transform.localScale.x, COM.localPosition.y * transform.localScale.y, COM.localPosition.z * transform.localScale.z);
	}

	/// <summary>
	/// Sets each wheel collider's z tilt from its contact force. 0 gives −1 degree, 4000 gives 0,
	/// and 8000 or more gives 1, because Lerp clamps. Left wheels are negated so the two sides tilt
	/// as mirror images.
	/// </summary>
	public void WheelCamberSetting()
	{
		WheelHit wheelHit;
		WheelColliderFL.GetGroundHit(out wheelHit);
		float camberFL = Mathf.Lerp(-1f, 1f, wheelHit.force / 8000f);
		WheelColliderFR.GetGroundHit(out wheelHit);
		float camberFR = Mathf.Lerp(-1f, 1f, wheelHit.force / 8000f);
		WheelColliderRL.GetGroundHit(out wheelHit);
		float camberRL = Mathf.Lerp(-1f, 1f, wheelHit.force / 8000f);
		WheelColliderRR.GetGroundHit(out wheelHit);
		float camberRR = Mathf.Lerp(-1f, 1f, wheelHit.force / 8000f);
		WheelColliderFL.transform.localEulerAngles = new Vector3(WheelColliderFL.transform.localEulerAngles.x, WheelColliderFL.transform.localEulerAngles.y, -camberFL);
		WheelColliderFR.transform.localEulerAngles = new Vector3(WheelColliderFR.transform.localEulerAngles.x, WheelColliderFR.transform.localEulerAngles.y, camberFR);
		WheelColliderRL.transform.localEulerAngles = new Vector3(WheelColliderRL.transform.localEulerAngles.x, WheelColliderRL.transform.localEulerAngles.y, -camberRL);
		WheelColliderRR.transform.localEulerAngles = new Vector3(WheelColliderRR.transform.localEulerAngles.x, WheelColliderRR.transform.localEulerAngles.y, camberRR);
	}

	private void OnCollisionEnter(Collision Other)
	{
		// Ignores collisions reported against this car's own transform. Above 2.5 m/s relative
		// speed, Play is called and a Sparklet is spawned once for each contact point.
		if (Other.transform != transform && Other.contacts.Length > 0)
		{
			for (int i = 0; i < Other.contacts.Length; i++)
			{
				if (Other.relativeVelocity.magnitude > 2.5f)
				{
					Crash.GetComponent<AudioSource>().Play();
					Instantiate(Sparklet, Other.contacts[i].point, Quaternion.identity);
				}
			}
		}
	}

	/// <summary>
	/// Above half throttle the countdown drains. Once it drops below zero, the flame is shown and
	/// ExhaustFireStop is scheduled by name 0.4 s later. Releasing the throttle pauses the
	/// countdown without refilling it.
	/// </summary>
	private void BackFireSettings()
	{
		if (Vertical > 0.5f)
		{
			TimerExhaust -= Time.deltaTime * 3f;
			if (TimerExhaust < 0f)
			{
				ExhaustFire.SetActive(true);
				Invoke("ExhaustFireStop", 0.4f);
			}
		}
	}

	/// <summary>
	/// Hides the flame and refills the countdown, so the next backfire needs about another 5
	/// seconds of heavy throttle.
	/// </summary>
	private void ExhaustFireStop()
	{
		ExhaustFire.SetActive(false);
		TimerExhaust = 15f;
	}
}
