/*
 * Drives a traffic car around a loop of waypoints by moving its transform directly. Each frame it
 * moves toward the current point on the horizontal plane and turns to face it, then advances to
 * the next point when close, wrapping to the first. Triggers named Stop, Down, Middle and Green
 * toggle Moving, which drives engine pitch, brake lights, wheel spin and the speed ramp.
 */
using UnityEngine;

public class Artificial : MonoBehaviour
{

    [Header("Configurations")]

    public Transform[] WheelsTransforms;
    public Transform CenterOfMass;
    public GameObject BrakeLambs;
    public GameObject NightLambs;
    public AudioSource Engine;

    public float SteeringSpeed;
    public float MotorTorque;

    public bool Moving;
    public bool Nights;

    [Header("Point Settings")]

    public Transform[] Points;
    public int LocationPoint = 0;

    Rigidbody Rigidbody;

    // Use this for initialization
    void Start()
    {
        Engine.enabled = false;

        Rigidbody = GetComponent<Rigidbody>();
        Rigidbody.maxAngularVelocity = 5f;
        Rigidbody.centerOfMass = new Vector3(CenterOfMass.localPosition.x * transform.localScale.x, CenterOfMass.localPosition.y * transform.localScale.y, CenterOfMass.localPosition.z * transform.localScale.z);

    }

    // Update is called once per frame
    void Update()
    {
        Audio();
        Lambs();
        Wheels();
        Controls();
    }

    void Audio()
    {

        if (Moving)
        {
            Engine.GetComponent<AudioSource>().pitch = 1.5f;
        }

        else
        {
            Engine.GetComponent<AudioSource>().pitch = 1f;

        }

    }

    void Lambs()
    {

        if (!Moving)
        {
            BrakeLambs.SetActive(true);
        }

        else
        {
            BrakeLambs.SetActive(false);
        }

        if (Nights)
        {
            NightLambs.SetActive(true);
        }

        else
        {
            NightLambs.SetActive(false);
        }
    }

    void Wheels()
    {
        if (Moving)
        {
            for (int i = 0; i < WheelsTransforms.Length; i++)
            {
                // 8 degrees per frame, so the spin rate follows frame rate, not road speed.
                WheelsTransforms[i].Rotate(new Vector3(8, 0, 0));
            }
        }
    }

    void Controls()
    {
        // The target takes the car's own height, so only horizontal distance counts and the car
        // never climbs toward a point.
        Vector3 Point = new Vector3(Points[LocationPoint].position.x, gameObject.transform.position.y, Points[LocationPoint].position.z);

        Vector3 Path = Point - gameObject.transform.position;

        // 0.5 is a squared distance, so a point counts as reached within about 0.71 units; Points
        // must not be empty.
        if (Path.sqrMagnitude > 0.5f)
        {
            Path = Path.normalized;

            // MotorTorque acts directly as speed in units per second.
            gameObject.transform.Translate(Path * MotorTorque * Time.deltaTime, Space.World);

            Quaternion Angle = Quaternion.LookRotation(Path);

            gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Angle, SteeringSpeed * Time.deltaTime);

        }

        else
        {
            LocationPoint++;

            if (LocationPoint >= Points.Length)
            {
                LocationPoint = 0;
            }
        }

        //Speed Settings

        if (Moving)
        {
            // Speeds up at 5 per second to a cap of 13, reaching full speed from standstill in 2.6
            // seconds. Braking at 50 per second stops it from 13 in about 0.26 seconds.
            MotorTorque += Time.deltaTime * 5f;

            if (MotorTorque > 13f)
            {
                MotorTorque = 13f;
            }
        }

        else
        {
            MotorTorque -= Time.deltaTime * 50f;

            if (MotorTorque <= 0f)
            {
                MotorTorque = 0;
            }
        }

    }

    void OnTriggerEnter(Collider Collision)
    {
        // Triggers are matched by object name: Stop, Down and Middle halt the car, and Green
        // releases it.
        if (Collision.gameObject.name == "Stop")
        {
            Moving = false;
        }

        else if (Collision.gameObject.name == "Down")
        {
            Moving = false;
        }

        else if (Collision.gameObject.name == "Middle")
        {
            Moving = false;
        }

        else if (Collision.gameObject.name == "Green")
        {
            Moving = true;
        }
    }

    void OnTriggerExit(Collider Collision)
    {
        // Leaving any trigger, whatever its name, sets Moving back on.
        Moving = true;
    }
}
