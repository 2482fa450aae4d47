/*
 * Cycles traffic-light lamps through red, yellow and green on a repeating timer. Awake takes the
 * i-th child of the first child as one light head, whose children 0, 1 and 2 are its red, yellow
 * and green lamps. The Inspector lengths of the Red, Yellow and Green arrays decide how many heads
 * are read. Start switches the lamps off, and Update then lights one colour group at a time.
 */
using UnityEngine;

public class Dummy : MonoBehaviour {

    public Transform[] Red;

    public Transform[] Yellow;

    public Transform[] Green;

    public float Timer;

    private GameObject[] Redi;

    private GameObject[] Yellowi;

    private GameObject[] Greeni;

    /// <summary>
    /// Each array length must not exceed the number of heads under child 0, or GetChild throws.
    /// </summary>
    void Awake()
    {
        Redi = new GameObject[Red.Length];
        Greeni = new GameObject[Green.Length];
        Yellowi = new GameObject[Yellow.Length];

        for (int i = 0; i < Red.Length; i++)
        {
            GameObject Lights = transform.GetChild(0).gameObject;
            Redi[i] = Lights.transform.GetChild(i).gameObject;
            Red[i] = Redi[i].transform.GetChild(0);

        }
        for (int i = 0; i < Yellow.Length; i++)
        {
            GameObject Lights = transform.GetChild(0).gameObject;
            Yellowi[i] = Lights.transform.GetChild(i).gameObject;
            Yellow[i] = Yellowi[i].transform.GetChild(1);
        }
        for (int i = 0; i < Green.Length; i++)
        {
            GameObject Lights = transform.GetChild(0).gameObject;
            Greeni[i] = Lights.transform.GetChild(i).gameObject;
            Green[i] = Greeni[i].transform.GetChild(2);
        }
    }
    void Start()
    {
        for (int i = 0; i < Red.Length; i++)
        {
            Red[i].gameObject.SetActive(false);
            Green[i].gameObject.SetActive(false);
            Yellow[i].gameObject.SetActive(false);
        }
    }
    void Update()
    {
        // Timer falls at twice real time and wraps to 22, making an 11-second cycle: green for 22
        // to 12 (5 s), yellow for 12 to 10 (1 s), red for 10 to 0 (5 s). An Inspector value of 0
        // goes negative on the first frame and resets to 22.
        Timer -= Time.deltaTime * 2;

        if (Timer < 0)
        {
            Timer = 22;
        }

        if (Timer > 0 && Timer < 10)
        {
            // Checking the first lamp means the lamps are switched only when the phase changes,
            // not every frame. At exactly 10 or 12 no branch matches, so the lamps stay as they
            // were.
            if (!Red[0].gameObject.activeSelf)
            {
                for (int i = 0; i < Red.Length; i++)
                {
                    Red[i].gameObject.SetActive(true);
                }
                for (int i = 0; i < Yellow.Length; i++)
                {
                    Yellow[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < Green.Length; i++)
                {
                    Green[i].gameObject.SetActive(false);
                }
            }
        }

        else if (Timer > 10 && Timer < 12)
        {
            if (!Yellow[0].gameObject.activeSelf)
            {
                for (int i = 0; i < Red.Length; i++)
                {
                    Red[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < Yellow.Length; i++)
                {
                    Yellow[i].gameObject.SetActive(true);
                }
                for (int i = 0; i < Green.Length; i++)
                {
                    Green[i].gameObject.SetActive(false);
                }
            }
        }

        else if (Timer > 12 && Timer < 22)
        {
            if (!Green[0].gameObject.activeSelf)
            {
                for (int i = 0; i < Red.Length; i++)
                {
                    Red[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < Yellow.Length; i++)
                {
                    Yellow[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < Green.Length; i++)
                {
                    Green[i].gameObject.SetActive(true);
                }
            }
        }
    }
}
