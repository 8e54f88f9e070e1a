/*
 * Draws a beam between two paired targets. Connect instantiates the prefab and stores the pair.
 * Update stretches the beam between them every frame and destroys it once either target is gone.
 * Its trigger turns any third target it touches into a love triangle.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

    public Target redTarget;
    public Target blueTarget;

    public GameObject beamBody;
    public GameObject beamSpiral;

    public static void Connect(Target firstTarget, Target secondTarget, GameObject prefab)
    {
        GameObject laser = Instantiate(prefab) as GameObject;
        Laser newLaser = laser.GetComponent<Laser>();
        newLaser.Pair(firstTarget, secondTarget);
    }

    public void Pair(Target firstTarget, Target secondTarget)
    {
        redTarget = firstTarget;
        blueTarget = secondTarget;
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (redTarget != null && blueTarget != null)
        {
            // Centres the beam between the targets, stretches local z to their distance, and then
            // LookAt points z at the red target; targets 6 apart give a z scale of 6.
            transform.position = (redTarget.transform.position + blueTarget.transform.position) / 2;
            Vector3 temp = transform.localScale;
            temp.z = (redTarget.transform.position - blueTarget.transform.position).magnitude;
            // Tiles the spiral once per unit of length and scrolls it with time, so it appears to
            // move along the beam.
            beamSpiral.renderer.material.mainTextureScale = new Vector2(1, temp.z);
            beamSpiral.renderer.material.mainTextureOffset = new Vector2(0, Time.time);
            transform.localScale = temp;
            transform.LookAt(redTarget.transform);
        }
        else
        {
            Destroy(gameObject);
        }
	}

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("this laser collided with an object!");
        Target hitTarget = other.gameObject.GetComponent<Target>();
        if (hitTarget != null)
        {
            // The beam's own endpoints are excluded; StartTriangle also ignores repeated
            // crossings.
            if (hitTarget != redTarget && hitTarget != blueTarget)
            {
                hitTarget.StartTriangle(blueTarget, redTarget);
            }
        }
    }
}
