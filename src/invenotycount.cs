/*
 * Shows the player inventory's fill as current / max each frame, read from GameController's
 * playerData. The text is white below capacity and red at or above it.
 */
using UnityEngine;
using UnityEngine.UI;

public class invenotycount : MonoBehaviour  
{
	public float CoafSize = 1.000005f;

	Text text;
	bool cantloot;

	float t ;
	float cupT ;

	void Start () 
	{
		text = GetComponent<Text>();
	}

	void Update () 
	{
		UpdateCount();
	}

	public void UpdateCount()
	{
		// InventorySize and InventoryMaxSize are read again on every frame, so the colour updates
		// as soon as the inventory changes.
		if (GameController.Instance.playerData.InventorySize < GameController.Instance.playerData.InventoryMaxSize)
		{

			text.color = Color.white;
		}
		else
		{
			text.color = Color.red;
			cantloot = true;
			t = 4;
			cupT = t/2;
		} 

		text.text = string.Format("{0} / {1}", GameController.Instance.playerData.InventorySize, GameController.Instance.playerData.InventoryMaxSize);
	}
}
