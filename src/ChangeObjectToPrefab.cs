/*
 * An editor tool: ticking doIt swaps each listed object, by default every Tree child, for a prefab
 * instance with the same pose, parented here.
 */
using System.Linq;
using UnityEngine;

[ExecuteInEditMode]
public class ChangeObjectToPrefab : MonoBehaviour {
	public Transform[] objects;
	public Object prefab;
	public bool doIt;

	void Start() {
		if (objects == null || objects.Length == 0) { 
			objects = GetComponentsInChildren<Tree>().Select(ob => ob.GetComponent<Transform>()).ToArray();
		}
	}
	void Update () {
		if (doIt) {
			for (int i = 0; i < objects.Length; i++) {
				var obj = objects [i];
				GameObject go = Instantiate (prefab, obj.position, obj.rotation)as GameObject; 
				go.name = prefab.name;
				go.transform.parent = transform;
				// DestroyImmediate is used because Destroy is deferred, and this also runs in edit
				// mode.
				DestroyImmediate (objects [i].gameObject);
				objects [i] = go.transform;
			}
			// Clearing the flag makes the swap run once per tick of the box.
			doIt = false;
		}
	}
}
