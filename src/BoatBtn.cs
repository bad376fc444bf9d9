/*
 * The skip button that ejects the player from whichever boat last registered itself, hidden at
 * start by zero scale.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BoatBtn : MonoBehaviour {

	public GameObject boat;

	void Awake(){
		GetComponent<Image> ().transform.localScale = new Vector3 (0, 0, 0);
	}

	public void SkipBoat(){
		if (boat != null) {
			boat.GetComponent<Boat> ().SetInBoatFalse ();
		}
	}

}
