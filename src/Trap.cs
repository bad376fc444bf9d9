/*
 * Springs on the first Animal that enters its trigger: it kills the animal, plays sndTrap, pushes
 * the trap up and swings p1 and p2 90 degrees in opposite directions. After that it counts life
 * down and destroys itself.
 */
using UnityEngine;

public class Trap : MonoBehaviour {

    
    public float life = 10;
    public Transform p1;
    public Transform p2;
    /// <summary>
    /// Marks the trap as sprung, which blocks a second catch and starts the countdown in Update.
    /// </summary>
    private bool sprung = false;

	void Update () 
    {
        if (sprung)
        {
            life -= Time.deltaTime;
            if (life < 0)
            {
                Destroy(gameObject);
            }
        }
	}
    void OnTriggerEnter(Collider col)
    {
        if (sprung==false && col.CompareTag("Animal"))
        {
            col.GetComponent<BotController>().HealthCurrent = 0;
            GameObject.Find("sndTrap").GetComponent<AudioSource>().Play(); 
            GetComponent<Rigidbody>().AddForce(0, 60, 0);
            p1.Rotate(-90, 0, 0);
            p2.Rotate(90, 0, 0);
            sprung = true; 
        }
        
    }
}
