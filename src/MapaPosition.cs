/*
 * Moves this map marker to follow the object named "FPSController", mapping world x to local x and
 * world z to local y in a straight line.
 */
using UnityEngine;

public class MapaPosition : MonoBehaviour {

    Transform tr;
    public Transform pltr;
    RectTransform rt;
    /// <summary>
    /// Offsets and scales of that mapping: the world origin lands at (-88, 43.5), and world x 100
    /// gives 100 × kx + cx ≈ -142.5.
    /// </summary>
    public float cx = -88;
    public float cy = 43.5f;
    public float kx = -0.54473686f;
    public float ky = 0.54210526f;
    // Use this for initialization
    void Start () {
        tr = transform;
        pltr = GameObject.Find("FPSController").transform;
    }

    void OnEnable()
    {
        // OnEnable can run before Start has cached the transforms, so it returns until both exist.
        if (tr == null || pltr == null) return;

            tr.localPosition = new Vector3(pltr.position.x * kx + cx, pltr.position.z * ky+cy, 0);
      
    }
    // Update is called once per frame
    void Update () {
        tr.localPosition = new Vector3(pltr.position.x * kx + cx, pltr.position.z * ky+cy, 0);
	}
}
