/*
 * Switches the scene's atmosphere when the camera crosses the water surface. The surface height is
 * read only once in Awake, so if waterTrf moves later the switch point does not follow it. isUnder
 * records which side the camera is on, so the rain, sound, fog and clear-mode changes run once per
 * crossing rather than every frame.
 */
using UnityEngine;

public class UnderwaterCamera : MonoBehaviour
{
    public GameObject[] barOxygenObjects;
    public Transform waterTrf; //have to setup the water Y position
    private float waterLevel; 

    public Color fogColorUnder;
    public Color fogColorOver;

    public float fogDensityUnder = 0.05f;
    public float fogDensityOver = 0.005f;
    /// <summary>
    /// Starts false, so a camera that begins below waterLevel switches on the first Update. One
    /// that begins above keeps the scene's own settings until it first dives and surfaces.
    /// </summary>
    public bool isUnder = false;

    public GameObject rainPtcl;
    public GameObject rainSnd;
    public GameObject underWaterSnd;

    private Camera cam;

    void Awake()
    {
        waterLevel = waterTrf.transform.position.y;

        if (cam == null)
        {
            cam = GetComponent<Camera>();
           
        }


    }

    void Update()
    {

        // A height exactly at waterLevel counts as underwater.
        if (transform.position.y <= waterLevel && isUnder == false)
        {

            rainSnd.SetActive(false);
            underWaterSnd.SetActive(true); 
            rainPtcl.SetActive(false);


            RenderSettings.fogColor = fogColorUnder;
            RenderSettings.fogDensity = fogDensityUnder;
            cam.clearFlags = CameraClearFlags.SolidColor;
      
            isUnder = true;
            foreach (GameObject A in barOxygenObjects)
            {
            }
        }

        if (transform.position.y > waterLevel && isUnder == true)
        {

            rainSnd.SetActive(true);
            underWaterSnd.SetActive(false);
            rainPtcl.SetActive(true);
            RenderSettings.fogColor = fogColorOver;
            RenderSettings.fogDensity = fogDensityOver;
            cam.clearFlags = CameraClearFlags.Skybox;
            isUnder = false; 
            foreach (GameObject A in barOxygenObjects)
            {
            }
        }
    }
}
