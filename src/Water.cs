/*
 * Scrolls the material's main texture horizontally at 0.03 per second.
 */
using UnityEngine;

public class Water : MonoBehaviour {
	void Update () {
		float offset = Time.time * 0.03F;
		gameObject.GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (offset,0);
	}
}
