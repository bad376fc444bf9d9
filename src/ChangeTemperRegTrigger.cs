/*
 * An invisible trigger volume that overrides the player's WarmResistance while inside and restores
 * the saved value on exit.
 */
using UnityEngine;

public class ChangeTemperRegTrigger : MonoBehaviour {

	public float fTemperReg = 0;
	public float temp;

	void Awake () {
		// Removing the renderer and mesh leaves only the collider, so the zone cannot be seen.
		Destroy (GetComponent<MeshRenderer > ());
		Destroy (GetComponent<MeshFilter > ());
	}

	void OnTriggerEnter (Collider col) {
		if (col.CompareTag ("Player")) {
			temp = GameController.Instance.playerData.WarmResistance;
			GameController.Instance.playerData.WarmResistance = fTemperReg;
		}
	}

	void OnTriggerExit (Collider col) {
		if (col.CompareTag ("Player")) {
			GameController.Instance.playerData.WarmResistance = temp;
		}
	}
}
