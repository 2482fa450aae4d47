/*
 * Turns on-screen input into smoothed throttle and steering values, and shows the one control
 * panel that Kontrol selects. The public True/False methods set held flags. Each frame while
 * AndroidControl is true, Update shows the panel and then ramps Vertical and Horizontal toward the
 * held direction. With AndroidControl false, all four panels are hidden and both axes keep their
 * last value. Start needs objects tagged Player and Steering to exist.
 */
using UnityEngine;

public class AndroidPhone : MonoBehaviour {

    public GameObject ButtonUI;

    public GameObject SteeringUI;

    public GameObject AutomaticUI;

    public GameObject AccelerometerUI;

    /// <summary>
    /// Panel selector: 0 buttons, 1 steering, 2 automatic, 3 accelerometer. Any other value leaves
    /// the panels as they were. Settings writes this from its controls dropdown outside the Garage
    /// scene.
    /// </summary>
    public int Kontrol;

    //Android Control Sctipt
    //Vertical
    [Range(-1, 1)]
    public float Vertical;
    //Horizontal
    [Range(-1, 1)]
    public float Horizontal;

    [HideInInspector]
    public bool Gas;

    [HideInInspector]
    public bool Back;

    [HideInInspector]
    public bool Left;

    [HideInInspector]
    public bool Right;

    [HideInInspector]
    public bool HandBrake;

    [HideInInspector]
    public bool Brake;

    [HideInInspector]
    public SteeringWheel SteeringControl;

    [HideInInspector]
    public CarPhysics Player;


    //Android Control Setting
    public bool AndroidControl;

    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<CarPhysics>();
        SteeringControl = GameObject.FindGameObjectWithTag("Steering").GetComponent<SteeringWheel>();
    }

    void Update()
    {
        if (AndroidControl)
        {
            this.Controls();
            this.VerticalStart();
            this.HorizontalStart();
        }
        else
        {
            ButtonUI.SetActive(false); SteeringUI.SetActive(false); AutomaticUI.SetActive(false); AccelerometerUI.SetActive(false);
        }
    }

    void Controls ()
    {
		if(Kontrol == 0)
		{
		ButtonUI.SetActive (true); SteeringUI.SetActive (false); AutomaticUI.SetActive (false); AccelerometerUI.SetActive (false);
		}
		if(Kontrol == 1)
		{
		ButtonUI.SetActive (false); SteeringUI.SetActive (true); AutomaticUI.SetActive (false);  AccelerometerUI.SetActive (false);
		}
		if(Kontrol == 2)
		{
		ButtonUI.SetActive (false); SteeringUI.SetActive (false); AutomaticUI.SetActive (true);  AccelerometerUI.SetActive (false);
		}
		if(Kontrol == 3)
		{
		ButtonUI.SetActive (false); SteeringUI.SetActive (false); AutomaticUI.SetActive (false);  AccelerometerUI.SetActive (true);
		}
    }

    /// <summary>
    /// Gas wins over Back when both are held. At 3 per second the axis reaches full in a third of a
    /// second; at 60 fps each frame adds 0.05. Pressing Gas while Vertical is negative clamps it
    /// straight to 0 rather than ramping through. With neither held, the value decays toward 0 at
    /// the same rate and stops exactly at 0.
    /// </summary>
    void VerticalStart ()
    {
        if(Gas)
        {
            Vertical += Time.deltaTime * 3f; Vertical = Mathf.Clamp(Vertical, 0f, 1f);
        }
        else if(Back)
        {
            Vertical -= Time.deltaTime * 3f; Vertical = Mathf.Clamp(Vertical, -1f, 0f);
        }
        else if(Vertical < 0)
        { 
            Vertical += Time.deltaTime * 3f; if(Vertical > 0) { Vertical = 0; }
        } 
        else if(Vertical > 0)
        {
            Vertical -= Time.deltaTime * 3f; if(Vertical < 0) { Vertical = 0; }
        }
    }

    /// <summary>
    /// Same scheme as VerticalStart, but Left takes priority and drives the value negative.
    /// </summary>
    void HorizontalStart()
    {
        if(Left)
        {
            Horizontal -= Time.deltaTime * 3f; Horizontal = Mathf.Clamp(Horizontal, -1, 0);
        }
        else if(Right)
        {
            Horizontal += Time.deltaTime * 3f; Horizontal = Mathf.Clamp(Horizontal, 0, 1);
        }
        else if (Horizontal < 0)
        {
            Horizontal += Time.deltaTime * 3f; if (Horizontal > 0) { Horizontal = 0; }
        }
        else if (Horizontal > 0)
        {
            Horizontal -= Time.deltaTime * 3f; if (Horizontal < 0) { Horizontal = 0; }
        }
    }


    /// <summary>
    /// Each flag has a parameterless True and False setter, so it can be hooked to UI events. A
    /// flag stays set until its False method runs. HandBrake and Brake play no part in the ramping
    /// here.
    /// </summary>
    public void GasTrue()
    {
        Gas = true;
    }
    public void GasFalse()
    {
        Gas = false;
    }
    public void BackTrue()
    {
        Back = true;
    }
    public void BackFalse()
    {
        Back = false;
    }
    public void LeftTrue()
    {
        Left = true;
    }
    public void LeftFalse()
    {
        Left = false;
    }
    public void RightTrue()
    {
        Right = true;
    }
    public void RightFalse()
    {
        Right = false;
    }
    public void HandBrakeTrue()
    {
        HandBrake = true;
    }
    public void HandBrakeFalse()
    {
        HandBrake = false;
    }
    public void BrakeTrue()
    {
        Brake = true;
    }
    public void BrakeFalse()
    {
        Brake = false;
    }
}
