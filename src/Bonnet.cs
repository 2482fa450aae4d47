/*
 * Places this object at the tagged Bonnet's spot under the same parent. It then poses the tagged
 * Vehicle using per-car values saved in PlayerPrefs, and the stored "Selected Cars" index picks
 * which of the three saved heights and tilts applies.
 */
using UnityEngine;


public class Bonnet : MonoBehaviour {

		private Transform Bonnets;

		private Transform Vehicle;

		private GameObject Modifications;

		public float[] UpDown = new float[3];

		public float[] LeftRight = new float[3];

		private void Start () {

				Modifications = GameObject.Find ("Modify");	

				Bonnets = GameObject.FindGameObjectWithTag("Bonnet").GetComponent<Transform>();

				Vehicle = GameObject.FindGameObjectWithTag("Vehicle").GetComponent<Transform>();

				transform.parent = Bonnets.transform.parent;

				transform.position = Bonnets.transform.position;

				// Keys that were never saved read as 0, so an unsaved car sits at local height 0
				// with no tilt.
				UpDown [0] = PlayerPrefs.GetFloat ("UpDown Car 1");
				UpDown [1] = PlayerPrefs.GetFloat ("UpDown Car 2"); 
				UpDown [2] = PlayerPrefs.GetFloat ("UpDown Car 3");

				LeftRight [0] = PlayerPrefs.GetFloat ("LeftRight Car 1");
				LeftRight [1] = PlayerPrefs.GetFloat ("LeftRight Car 2"); 
				LeftRight [2] = PlayerPrefs.GetFloat ("LeftRight Car 3");

				// Only indexes 0–2 are handled; any other stored value leaves the Vehicle's
				// transform as it was.
				if (PlayerPrefs.GetInt ("Selected Cars") == 0) {

						Vehicle.transform.localPosition = new Vector3 (0, UpDown [0], 0);

						// The LeftRight value turns the car about its local X axis, so it tilts
						// the car rather than swinging it sideways.
						Vehicle.transform.localEulerAngles = new Vector3 (LeftRight [0], 0, 0);
			

				} else if (PlayerPrefs.GetInt ("Selected Cars") == 1) {

						Vehicle.transform.localPosition = new Vector3 (0, UpDown [1], 0);

						Vehicle.transform.localEulerAngles = new Vector3 (LeftRight [1], 0, 0);

				} else if (PlayerPrefs.GetInt ("Selected Cars") == 2) {

						Vehicle.transform.localPosition = new Vector3 (0, UpDown [2], 0);

						Vehicle.transform.localEulerAngles = new Vector3 (LeftRight [2], 0, 0);
				}
		}
}
