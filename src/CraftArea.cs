using UnityEngine;

public class CraftArea : MonoBehaviour {

	public RecipeList recList;

	void OnTriggerEnter (Collider col) {
		if (col.CompareTag ("Player")) {
			GameController.Instance.playerData.recList = recList;
			GameController.Instance.SetPause (true);
			GameController.Instance.plaingpanel.SetActive (false);
			GameController.Instance.inventorypanel.SetActive (true);
		}
	}

	void OnTriggerExit (Collider col) {
		if (col.CompareTag ("Player")) {
			GameController.Instance.playerData.recList = RecipeList.Main;
		}
	}
}
