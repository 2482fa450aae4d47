/*
 * Applies a saved ride height and tilt to Chassis. Database[0] keys the height (local y position)
 * and Database[1] the tilt (local x rotation in degrees). In the Garage scene, Update saves both
 * slider values and reruns Start each frame, so slider moves show at once. In other scenes, Start
 * applies the saved values once.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuspensionSelectedSystem : MonoBehaviour {

    public GameObject Chassis;

    public string[] Database;

    public Slider[] Sliders;

    [HideInInspector]
    public float UpDownNumber;

    [HideInInspector]
    public float LeftRightNumber;

    public bool Reset;

    void Start()
    {
        UpDownNumber = PlayerPrefs.GetFloat(Database[0]);
        LeftRightNumber = PlayerPrefs.GetFloat(Database[1]);

        if (Application.loadedLevelName == "Garage")
        {
            Sliders[0].value = UpDownNumber;
            Sliders[1].value = LeftRightNumber;
        }

        this.QuerySuspension();
    }

    void Update()
    {
        if (Reset)
        {
            // Reset restores height 0.0015 and tilt 0 and reapplies them every frame while true.
            PlayerPrefs.SetFloat(Database[0], 0.0015f);
            PlayerPrefs.SetFloat(Database[1], 0);
            this.Start();
        }
        else
        {
            if (Application.loadedLevelName == "Garage")
            {
                PlayerPrefs.SetFloat(Database[0], Sliders[0].value);
                PlayerPrefs.SetFloat(Database[1], Sliders[1].value);

                this.Start();
            }
        }
    }

    void QuerySuspension()
    {
        Chassis.transform.localEulerAngles = new Vector3(LeftRightNumber, 0, 0);
        Chassis.transform.localPosition = new Vector3(0, UpDownNumber, 0);
    }
}
