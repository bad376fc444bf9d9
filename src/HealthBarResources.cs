/*
 * Shows a resource's health bar for timer seconds after each ActivateBar call, updating the fill
 * from the tree's health.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBarResources : MonoBehaviour {

	public GameObject bar;
	public Image ind;
	public TreeController res;
	public Text text;

	float t;
	public float timer = 4;

	void Update () {
		t -= Time.deltaTime;
		if (t < 0 && bar.activeSelf) {
			bar.SetActive (false);
		}
		else if(res != null) {
			// The float cast keeps the ratio fractional: 30 of 120 gives 0.25.
			ind.fillAmount = (float)res.treeHealth / res.treeHealthMax;
		}else{
			t = 0;
		}
	}

	string GetNameOfRes(ItemType it){
		switch(it){
		case ItemType.Wood:
			return "";
		case ItemType.Stone:
			return "";
		default:
			return "";
		}
	}

	public void ActivateBar(TreeController tc){
		bar.SetActive (true);
		t = timer;
		res = tc;
	}
}
