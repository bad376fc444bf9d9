/*
 * Keeps placed builds in a fixed ring of slots and saves them to PlayerPrefs under keys of the
 * form "bd", slot index, then a field letter. A slot whose type is Fists counts as empty, and
 * loading skips it. Ten frames after start the saved builds are respawned and registered again
 * through AddBuild, so the next save writes them back.
 */
using UnityEngine;

public class BuildSaver : MonoBehaviour {

	public Build[] builds;

	int k;

	GameObject g;

 
	public int currentNum = 0;


	/// <summary>
	/// The index advances before writing, wrapping to 0 at the end; with 3 slots and currentNum 2,
	/// the build goes into slot 0 and overwrites it.
	/// </summary>
	public void AddBuild(ItemType it, Transform tr){
		currentNum++;
		if (currentNum >= builds.Length) {
			currentNum = 0;
		}
			builds [currentNum].it = it;
			builds [currentNum].x = tr.position.x;
			builds [currentNum].y = tr.position.y;
			builds [currentNum].z = tr.position.z;
			builds [currentNum].a = tr.rotation.eulerAngles.x;
			builds [currentNum].b = tr.rotation.eulerAngles.y;
			builds [currentNum].c = tr.rotation.eulerAngles.z;
		builds [currentNum].G_O = tr.gameObject;
		// Only builds with a LootItem carry contents; other slots keep any earlier lootM.
		if (tr.GetComponent<LootItem> ()) {
			builds [currentNum].lootM = tr.GetComponent<LootItem> ();
		}
	}

	/// <summary>
	/// Marks every slot holding that object as empty rather than removing it, so the slot count
	/// stays fixed.
	/// </summary>
	public void ClearBuild(GameObject target2destroy) { 
		for (int i = 0; i < builds.Length; i++) {
			if (builds [i].G_O == target2destroy) {
				builds [i].it = ItemType.Fists;
			}
		}
	}

	public void SaveAllBuilds()
	{
		Debug.Log ("START SAVE ALL BUILDINGS");
		for (int i = 0; i < builds.Length; i++) {
			PlayerPrefs.SetString ("bd" + i.ToString () + "t", builds[i].it.ToString ());
			PlayerPrefs.SetFloat ("bd" + i.ToString () + "x", builds[i].x);
			PlayerPrefs.SetFloat ("bd" + i.ToString () + "y", builds[i].y);
			PlayerPrefs.SetFloat ("bd" + i.ToString () + "z", builds[i].z);
			PlayerPrefs.SetFloat ("bd" + i.ToString () + "a", builds[i].a);
			PlayerPrefs.SetFloat ("bd" + i.ToString () + "b", builds[i].b);
			PlayerPrefs.SetFloat ("bd" + i.ToString () + "c", builds[i].c);

			if (builds [i].lootM != null) {
				// The contents are stored as a length plus indexed type and count keys, which
				// LoadAllBuilds reads back in the same shape.
				PlayerPrefs.SetInt ("bd" + i.ToString () + "Lenght", builds [i].lootM.whatToLoot.Length);
				for (int j = 0; j < builds [i].lootM.whatToLoot.Length; j++) {
					PlayerPrefs.SetString ("bd" + i.ToString () + "type" + j.ToString (),  builds [i].lootM.whatToLoot [j].type.ToString ());
					PlayerPrefs.SetInt ("bd" + i.ToString () + "count" + j.ToString (), builds [i].lootM.whatToLoot [j].count);
				}
			}
		}
			GameController.Instance.save.enabled = true;
			StartCoroutine (GameController.Instance.offsave ());
			PlayerPrefs.SetInt ("currentNum",  currentNum);
		Debug.Log ("SAVE ALL BUILDINGS");
	}

	public void LoadAllBuilds()
	{
		if (PlayerPrefs.HasKey ("currentNum")) {
			currentNum = PlayerPrefs.GetInt ("currentNum");
		} else {
			currentNum = 0;
		}
		currentNum = 0;
		for (int i = 0; i < builds.Length; i++) {
			// A missing key or a Fists type means the slot is empty, so nothing is spawned.
			if (PlayerPrefs.HasKey ("bd" + i.ToString () + "t") && PlayerPrefs.GetString ("bd" + i.ToString() + "t") != ItemType.Fists.ToString()) {
				GameObject obj = Instantiate (ItemsSetup.Instance.GetPrefab(PlayerPrefs.GetString ("bd" + i.ToString () + "t")), new Vector3 (PlayerPrefs.GetFloat ("bd" + i.ToString () + "x"), PlayerPrefs.GetFloat ("bd" + i.ToString () + "y"), PlayerPrefs.GetFloat ("bd" + i.ToString () + "z")), Quaternion.Euler (PlayerPrefs.GetFloat ("bd" + i.ToString () + "a"), PlayerPrefs.GetFloat ("bd" + i.ToString () + "b"), PlayerPrefs.GetFloat ("bd" + i.ToString () + "c"))) as GameObject;
				AddBuild (ItemsSetup.Instance.GetType(PlayerPrefs.GetString ("bd" + i.ToString () + "t")), obj.transform);
				if (obj.GetComponent<LootItem> ()) {
					int Lenght = PlayerPrefs.GetInt ("bd" + i.ToString () + "Lenght", 0);
					LootItem loot = obj.GetComponent<LootItem> ();
					loot.whatToLoot = new CraftingIngredient[Lenght];
					// Restored contents replace any random fill, so the box keeps exactly what was
					// saved.
					loot.isRandomBox = false;

					for (int j = 0; j < Lenght; j++) {
						loot.whatToLoot [j] = new CraftingIngredient ();
						loot.whatToLoot [j].type = ItemsSetup.Instance.GetType(PlayerPrefs.GetString ("bd" + i.ToString () + "type" + j.ToString (), "None"));
						loot.whatToLoot [j].count = PlayerPrefs.GetInt ("bd" + i.ToString () + "count" + j.ToString (), 0);
					}
				}
			}
		}
	}

	void Update () {
		// Waits ten frames before loading, then parks k at 20 so that neither branch runs again.
		if (k < 10) {
			k++;
		}
		else if (k == 10) {
			k = 20;
			LoadAllBuilds ();
		}
	}
}
