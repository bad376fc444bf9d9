/*
 * Awake finds the player's Rigidbody and the GameController's PlayerData by object name, so
 * objects named FPSController and GameController must exist at that time.
 */
using UnityEngine;

public class WaterFX : MonoBehaviour
{
    public Animator anim;
    public Transform tr;
    public AudioSource sndSteps;
    private PlayerData pld;
    private Rigidbody rb;
    public AudioSource sndDamage;
    public FaderAlphaEffect faderRed;

    private float th;

    void Awake () 
    {
        rb = GameObject.Find("FPSController").GetComponent<Rigidbody> ();
        pld = GameObject.Find ("GameController").GetComponent<PlayerData> ();
    }

    void Update()
    {
        // th counts seconds and resets to 0 once it passes 1, so it repeats about once a second.
        th += Time.deltaTime;
        if(th > 1)
            th = 0;
    }
}
