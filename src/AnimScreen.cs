/*
 * Gently bobs the Cam transform. When enabled, Z drifts between 4 and about 4.15 and Y between 0.7
 * and about 0.75, each reversing at its ends, while X stays fixed.
 */
using UnityEngine;

public class AnimScreen : MonoBehaviour {

    public Transform Cam;

    private bool IncreaseZ;
    private bool SubtractZ;

    private bool IncreaseY;
    private bool SubtractY;

    private float PositionZ;
    private float PositionY;

    public bool Up;
    public bool LeftRight;

    void Start()
    {
        PositionZ = 4;
        PositionY = 0.7f;

        IncreaseZ = true;
        SubtractZ = false;

        IncreaseY = true;
        SubtractY = false;
    }

    void Update()
    {
        if (LeftRight)
        {
            if (IncreaseZ)
            {
                // deltaTime/25 is 0.04 units per second, so a Z sweep of 0.15 takes about 3.75
                // seconds and a Y sweep of 0.05 about 1.25.
                PositionZ += Time.deltaTime / 25.0f;
                if (PositionZ > 4.15f)
                {
                    SubtractZ = true;
                    IncreaseZ = false;
                }
            }

            // This check runs right after the flip, so the turning frame also steps back once.
            if (SubtractZ)
            {
                PositionZ -= Time.deltaTime / 25.0f;
                if (PositionZ < 4)
                {
                    IncreaseZ = true;
                    SubtractZ = false;
                }
            }
        }

        if (Up)
        {
            if (IncreaseY)
            {
                PositionY += Time.deltaTime / 25.0f;
                if (PositionY > 0.75f)
                {
                    SubtractY = true;
                    IncreaseY = false;
                }
            }

            if (SubtractY)
            {
                PositionY -= Time.deltaTime / 25.0f;
                if (PositionY < 0.7f)
                {
                    IncreaseY = true;
                    SubtractY = false;
                }
            }
        }

        // The position is set in world space every frame, so with both flags off the camera is
        // held at (4.37286, 0.7, 4).
        Cam.position = new Vector3(4.37286f, PositionY, PositionZ);


    }

}
