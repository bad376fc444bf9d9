/*
 * Drives the placement preview: it shows the selected build's mesh at the target point, turned by
 * the UI slider. CreateObj then commits the real object at that pose, consumes the item, registers
 * it with BuildSaver and hides the preview again. UpdateObj2 must run first to copy the mesh and
 * offsets from the chosen object.
 */
using UnityEngine;

public class Creator : MonoBehaviour {
	float fbGridSize;

	public ItemType objtype;
	public GameObject obj;
	public Transform plrtr;
	public Transform target;

	GameController gc;

	float gridStep;
	float rotationStep;
	MeshFilter meshFilter;

	UnityEngine.UI.Slider slide;

	void Awake () {
		// The preview, its confirm button and the slider start hidden by zero scale.
		transform.localScale = new Vector3 (0, 0, 0);
		gc = GameObject.Find ("GameController").GetComponent<GameController>();
		gc.btnCreator.transform.localScale = new Vector3 (0, 0, 0);
		gc.Slider.transform.localScale = new Vector3 (0, 0, 0);
		fbGridSize = gc.fbGridSize;
		gridStep = fbGridSize * 2f;
		rotationStep = 45f;
		meshFilter = GetComponent<MeshFilter> ();
		slide = GameController.Instance.Slider.GetComponent<UnityEngine.UI.Slider>();
	}

	public Vector3 offsetPosition = new Vector3 (0,0,0);
	public Vector3 offsetRotation = new Vector3 (0,0,0);
	public Vector3 offsetScale = new Vector3 (0,0,0);

	void UpdateObj(ItemType it, Transform tr, int k = 2)
	{
		gridStep = fbGridSize * k;

		// The slider sets the yaw at two degrees per unit on top of the offset; a value of 45
		// gives a 90 degree turn.
		tr.eulerAngles = new Vector3 (offsetRotation.x, slide.value * 2 + offsetRotation.y, offsetRotation.z);
		tr.position = new Vector3 (target.position.x, target.position.y, target.position.z);
		tr.position += offsetPosition;
		// Preview scale comes straight from offsetScale, so the preview stays invisible while that
		// is zero.
		tr.localScale = offsetScale;
	}

	public void UpdateObj2(GameObject obj)
	{
		// The mesh and the offsets come from the ReferenceOnMeshFilter component on the object to
		// be built.
		meshFilter.mesh = obj.GetComponent<ReferenceOnMeshFilter> ().Mesh.mesh;
		transform.localScale = obj.transform.localScale;
		transform.rotation = obj.transform.rotation;

		offsetPosition = obj.GetComponent<ReferenceOnMeshFilter> ().offsetPosition;
		offsetRotation = obj.GetComponent<ReferenceOnMeshFilter> ().offsetRotation;
		offsetScale = obj.GetComponent<ReferenceOnMeshFilter> ().offsetScale;
	}


	void Update () {
		UpdateObj (objtype, transform, 2);
	}

	/// <summary>
	/// Raises some furniture types off the ground, and for stairs snaps the yaw to the nearest 45
	/// degrees plus 90: a player yaw of 100 rounds to 90, giving 180.
	/// </summary>
	void TransformObj(ItemType it, Transform tr){
		switch (it) {
		case ItemType.BStair:
			tr.position += new Vector3 (0, 0.2f, 0);
			tr.rotation = Quaternion.Euler (0, Mathf.Round (plrtr.rotation.eulerAngles.y / rotationStep) * rotationStep + 90f, 0);
			break;
		case ItemType.BTable:
		case ItemType.BTableW:
		case ItemType.BTableA:
		case ItemType.BTableB:
			tr.position += new Vector3 (0, 0.5f, 0);
			break;
		case ItemType.BTableM:
			tr.position += new Vector3 (0, 1f, 0);
			break;
		case ItemType.BTableS:
			tr.position += new Vector3 (0, 0.5f, 0);
			break;
		default:
			break;
		}
	}

	public void CreateObj()
	{
		obj.transform.rotation = transform.rotation;
		// Removing the offsets maps the preview pose back to the real object's own pivot and
		// rotation.
		obj.transform.position = transform.position - offsetPosition;
		obj.transform.rotation *= Quaternion.Euler (-offsetRotation);
		transform.localScale = new Vector3 (0, 0, 0);
		GameController.Instance.ConsumeItem (objtype);
		GameController.Instance.buildsaver.AddBuild (objtype, obj.transform);
		gc.btnCreator.transform.localScale = new Vector3 (0, 0, 0);
		gc.Slider.transform.localScale = new Vector3 (0, 0, 0);

		// Zeroing the offsets, and so the preview scale, and setting the type to Fists ends
		// placement mode.
		offsetPosition = new Vector3 (0, 0, 0);
		offsetRotation = new Vector3 (0, 0, 0);
		offsetScale = new Vector3 (0, 0, 0);

		objtype = ItemType.Fists;
	}

}
