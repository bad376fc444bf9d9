/*
 * Shows the Box_pack singleton's fill as current / max each frame. The text is white while below
 * the maximum and red once the pack is full.
 */
using UnityEngine;
using UnityEngine.UI;



public class boxcount : MonoBehaviour  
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
		if (Box_pack.Instance.CurrentSize < Box_pack.Instance.MaxSize)
		{
			
			text.color = Color.white;
		}
		else
		{
			// The red colour is applied both when the pack is exactly full and when it is over the
			// maximum.
			text.color = Color.red;
			cantloot = true;
			t = 4;
			cupT = t/2;
		} 

		text.text = string.Format("{0} / {1}", Box_pack.Instance.CurrentSize, Box_pack.Instance.MaxSize);
	}
}
