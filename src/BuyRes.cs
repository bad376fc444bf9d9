/*
 * A shop entry that sells count units of one item for cost points, taken from the GameController's
 * scores.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyRes : MonoBehaviour {

	public GameController gc;
	public Image imgRes;
	public Text txtRes;
	public Text txtCount;
	public Text txtCost;
	public ItemType itemt;
	public int count;
	public int cost;
	public string txt;
	public Sprite sp;

	public GameObject TextInventorySize;
	public Text TextError;

	bool canbuy = false; 

	void Awake(){
		imgRes.sprite = sp;
		txtRes.text = txt;
		txtCost.text = cost.ToString();
		txtCount.text = "x" + count.ToString ();
	}


	public void CheckCanBuy ()
	{
		// A purchase is allowed when the backpack has a free slot, or when it is full but already
		// holds a stack of this type to add to.
		if (GameController.Instance.playerData.InventorySize < GameController.Instance.playerData.InventoryMaxSize) {
			TextInventorySize.SetActive (false);
			canbuy = true;
		} else {
			canbuy = false;
			TextInventorySize.SetActive (true);
			if (InventoryBackpack.Instance.itemsDictionary.ContainsKey (itemt)) {
				TextInventorySize.SetActive (false);
				canbuy = true;
			}
		}
	}

	public void BuyR(){
		CheckCanBuy (); 
		if (canbuy) {
			// A balance equal to the cost is enough: scores 10 and cost 10 go through and leave 0.
			if (gc.scores  >= cost) {
				for (int i = 0; i < count; i++) {
					gc.LootTheItem (itemt);
				}
				gc.scores -= cost;
				// Reports the purchase, by its display text, to the analytics object found by
				// name.
				GameObject.Find ("LANRIDORFlurry").GetComponent<LANRIDORFlurry> ().pSetEventKeyVal("Buy Item", txt);
				
			}
		}
	}
}
