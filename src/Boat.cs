/*
 * Lets the player ride a boat: touching its trigger attaches the player, and the movement axes
 * then push and turn the boat's Rigidbody. While riding, the player's gravity, head bob and step
 * sound are switched off, and the skip button is shown and pointed at this boat. Leaving goes
 * through SetInBoatFalse, usually from BoatBtn, which restores those settings and starts a
 * five-second cooldown. Boarding is accepted only once Update has counted the cooldown down to
 * exactly zero.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Boat : MonoBehaviour {

	public float timer;

	public float speed;
	public float speedRot;
	Rigidbody rb;

	public Transform pltr;
	public bool inBoat;

	public GameObject btn;
	AudioSource sndSteps;

	/// <summary>
	/// Restores the player's normal walking state and hides the skip button by scaling it to zero;
	/// timer = 5 blocks reboarding for five seconds.
	/// </summary>
	public void SetInBoatFalse(){
		timer = 5;
		inBoat = false;
		pltr.GetComponent<Rigidbody>().useGravity = true;
		pltr.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().m_UseHeadBob = true;
		btn.transform.localScale = new Vector3 (0, 0, 0);
		sndSteps.volume = 1f;
	}

	void Awake(){
		btn = GameObject.Find ("btnBoatSkip");
		pltr = GameObject.Find ("FPSController").transform;
		sndSteps = GameObject.Find ("FPSController").GetComponent<AudioSource> ();
		rb = GetComponent<Rigidbody> ();
	}

	void OnTriggerEnter(Collider col){
		// Update clamps timer to exactly 0 once it runs out, so the equality test is reliable.
		if (col.CompareTag ("Player") && timer == 0) {
			inBoat = true;
			sndSteps.volume = 0f;
			pltr.GetComponent<Rigidbody>().useGravity = false;
			pltr.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().m_UseHeadBob = false;
			btn.transform.localScale = new Vector3 (1, 1, 1);
			// Turns the player to the boat's heading while keeping the player's own pitch and
			// roll.
			pltr.rotation = Quaternion.Euler (pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
			btn.GetComponent<BoatBtn> ().boat = gameObject;
		}
	}

	void FixedUpdate(){
		if (inBoat) {
			// A dead zone of 0.3 on each axis ignores small stick drift; the force scales with the
			// signed axis value, so a negative value reverses the boat.
			if (Mathf.Abs (CrossPlatformInputManager.GetAxis ("Vertical")) > 0.3f) {
				pltr.rotation = Quaternion.Euler (pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
				rb.AddForce (transform.forward * speed * CrossPlatformInputManager.GetAxis ("Vertical"));
			}
			if (Mathf.Abs (CrossPlatformInputManager.GetAxis ("Horizontal")) > 0.3f) {
				pltr.rotation = Quaternion.Euler (pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
				rb.AddTorque (transform.up * speedRot * CrossPlatformInputManager.GetAxis ("Horizontal"));
			}
		}
	}

	void Update () {
		if (timer > 0)
			timer -= Time.deltaTime;
		else
			timer = 0;
		if (inBoat) {
			// Pins the player 0.3 units above the boat's origin each frame, since gravity is off
			// while riding.
			pltr.position = transform.position + new Vector3 (0, 0.3f, 0);
		}
	}
}
