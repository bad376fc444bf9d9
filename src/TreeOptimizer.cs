/*
 * Turns tagged objects on near this transform and off farther away, spreading the work over
 * frames. Start collects the objects that have Tag once, so objects that get the tag later are
 * never handled. Each Update checks the next steps objects in round-robin order against the
 * squared horizontal distance on x and z.
 */
using UnityEngine;

public class TreeOptimizer : MonoBehaviour {

    /// <summary>
    /// Compared with a squared distance, so a 100-unit radius needs a dist of 10000.
    /// </summary>
    public float dist;
    /// <summary>
    /// Objects checked per frame. With 1000 objects and steps 50, each object is rechecked every 20
    /// frames.
    /// </summary>
    public int steps;

    //Tag
    public string Tag = "Tree";

    private GameObject[] gos;
    private int x = 0;
    private float d;
    private float dx;
    private float dy;



    void Start()
    {
        gos = GameObject.FindGameObjectsWithTag(Tag);
        Debug.Log("Trees: " + gos.Length);

    }

    void Update()
    {
        if (gos.Length == 0)
        {
            return;
        }

        for (int i = 0; i < steps; ++i)
        {
            // x advances before it is used and wraps to 0, so the scan cycles through gos without
            // end and starts at index 1.
            ++x;

           
            if (x >= gos.Length)
            {
                x = 0;
            }


            // Destroyed objects compare equal to null and are skipped, but they keep their slot.
            if (gos[x] != null)
            {

                dx = transform.position.x - gos[x].transform.position.x;
                dy = transform.position.z - gos[x].transform.position.z;

                d = dx * dx + dy * dy;

                if (d < dist)
                {

                    //optimize
                    if (gos[x].activeSelf == false)
                    {

                        gos[x].SetActive(true);
                    }

                }
                else
                {
                    //optimize
                    if (gos[x].activeSelf == true)
                    {
                        gos[x].SetActive(false);
                    }
                }
            }
        }


    }
}
