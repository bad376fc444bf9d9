/*
 * Serializable record of one placed build: item type, position, Euler rotation, loot contents and
 * scene object.
 */
using UnityEngine;

[System.Serializable] 
public class Build
{
	public ItemType it;
	public float x;
	public float y;
	public float z;
	public float a;
	public float b;
	public float c;

	public LootItem lootM;
	public ItemType[] typeM;
	public int[] countM;
	public int Length;

	public GameObject G_O;
}
