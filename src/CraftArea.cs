/*
 * A crafting station zone: entering switches the player to this station's recipe list and cooking
 * flag, pauses the game and opens the inventory.
 */
using UnityEngine;

public class CraftArea : MonoBehaviour {

	public RecipeList recList;
	public bool cook;

	void OnTriggerEnter (Collider col) {
		if (col.CompareTag ("Player")) {
			GameController.Instance.playerData.recList = recList;
			GameController.Instance.canCook = cook;
			GameController.Instance.CookButton.SetActive (cook);
			GameController.Instance.SetPause (true);
			GameController.Instance.plaingpanel.SetActive (false);
			GameController.Instance.inventorypanel.SetActive (true);
		}
	}

	/// <summary>
	/// Leaving resets the recipe list to Main and turns cooking off, but does not undo the pause or
	/// the panel switch.
	/// </summary>
	void OnTriggerExit (Collider col) {
		if (col.CompareTag ("Player")) {
			GameController.Instance.playerData.recList = RecipeList.Main;
			GameController.Instance.canCook = false;
			GameController.Instance.CookButton.SetActive (false);
		}
	}
}
