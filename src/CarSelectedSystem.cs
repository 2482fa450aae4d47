/*
 * Garage car picker. The index saved under the Database key selects one of three Cars and its
 * Features panel, and SelectedLeft and SelectedRight step it. Update wraps the index to 0–2, shows
 * the pick and its name in Header, and saves it back every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CarSelectedSystem : MonoBehaviour {

    public string Database;

    public Text Header;

    public bool Reset;

    public GameObject[] Cars = new GameObject[3];

    public GameObject[] Features = new GameObject[3];

    int DatabaseNumber;

	void Start () {
                     
        DatabaseNumber = PlayerPrefs.GetInt(Database);
        // After 0.2 seconds everything is hidden once; the next Update re-enables only the
        // selected car.
        StartCoroutine("Begins");

    }

    void Update()
    {
        DatabaseReset();

        // Wraps before indexing; for example, 2 plus one becomes 3 and then 0.
        if (DatabaseNumber > 2)
        {
            DatabaseNumber = 0;
        }

        if(DatabaseNumber < 0)
        {
            DatabaseNumber = 2;
        }
        
        for (int i = 0; i < Cars.Length; i ++)
        {
            // Hides everything only while the pick is inactive, as right after a step.
            if(Cars[DatabaseNumber].activeSelf == false)
            {
                Cars[i].SetActive(false);
                Features[i].SetActive(false);
            }

            Cars[DatabaseNumber].SetActive(true);
            Features[DatabaseNumber].SetActive(true);

            Header.text = Cars[DatabaseNumber].name;
        }
    }

    IEnumerator Begins()
    {
        yield return new WaitForSeconds(0.2f);

        ObjectsActivate();
    }

    void ObjectsActivate()
    {
        for (int i = 0; i < Cars.Length; i++)
        {
            Cars[i].SetActive(false);
            Features[i].SetActive(false);

        }
    }

    void DatabaseReset()
    {
        if (Reset == true)
        {
            // While Reset is on, 0 is saved every frame, though the screen still shows the current
            // pick.
            PlayerPrefs.SetInt(Database, 0);
        }

        else
        {
            PlayerPrefs.SetInt(Database, DatabaseNumber); 
        }
    }

    public void SelectedRight()
    {
        DatabaseNumber += 1;

        ObjectsActivate();
    }

    public void SelectedLeft()
    {
        DatabaseNumber -= 1;

        ObjectsActivate();
    }
}
