/*
 * Each frame copies gear and speed from the tagged player's CarPhysics to the dashboard text and
 * turns two needles.
 */
using UnityEngine;
using UnityEngine.UI;

public class DashboardDisplay : MonoBehaviour
{

    private CarPhysics Player;

    public Text MphUIText;

    public Text GearUIText;

    public RectTransform RPMNeedle;

    public RectTransform KMHNeedle;

    void Start()
    {

        if (Player == null)
        {
            Player = GameObject.FindGameObjectWithTag("Player").GetComponent<CarPhysics>();
        }
    }

    void Update()
    {

        GearUIText.text = Player.CurrentGear.ToString("0");

        MphUIText.text = Player.Mph.ToString("000");

        // One degree clockwise per km/h, so 100 km/h gives −100 on Z.
        KMHNeedle.transform.eulerAngles = new Vector3(KMHNeedle.transform.eulerAngles.x, KMHNeedle.transform.eulerAngles.y, -Player.Kmh);

        // The needle follows engine audio pitch: pitch 1 gives −90 − 290 = −380 degrees.
        RPMNeedle.transform.eulerAngles = new Vector3(RPMNeedle.transform.eulerAngles.x, RPMNeedle.transform.eulerAngles.y, -90f - Player.Engine.GetComponent<AudioSource>().pitch * 290f);
    }
}
