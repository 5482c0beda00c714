/*
 * Moves a plane forward each physics step in the mode held in createtrack.planePosition, paced by
 * carscript.carSpeed, and deactivates it once it leaves that mode's range; other values leave it
 * idle.
 */
using UnityEngine;

public class airplane : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	}

    void FixedUpdate()
    {
        if(createtrack.planePosition == "back")
        {
            // The 1 is added after scaling, e.g. 0.02 * 50 + 1 = 2 units per step.
            transform.Translate(0, 0, Time.deltaTime * carscript.carSpeed + 1);
            // Stops once the camera leads it by over 500 in z.
            if(Camera.main.transform.position.z - transform.position.z > 500)
            {
                gameObject.SetActiveRecursively(false);
            }
        }
        else if(createtrack.planePosition == "front")
        {
            transform.Translate(0, 0, Time.deltaTime * carscript.carSpeed + 1);
            // Stops once it passes the camera in z.
            if (Camera.main.transform.position.z - transform.position.z < 0)
            {
                gameObject.SetActiveRecursively(false);
            }
        }
        else if(createtrack.planePosition == "left")
        {
            // Translate moves along local z, so the x limits below trip only if rotation turns
            // that axis sideways.
            transform.Translate(0, 0, Time.deltaTime * carscript.carSpeed);
            if (transform.position.x < -15)
            {
                gameObject.SetActiveRecursively(false);
            }
        }
        else if(createtrack.planePosition == "right")
        {
            transform.Translate(0, 0, Time.deltaTime * carscript.carSpeed);
            if (transform.position.x > 15)
            {
                gameObject.SetActiveRecursively(false);
            }
        }
    }
}
