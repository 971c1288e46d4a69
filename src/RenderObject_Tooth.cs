using UnityEngine;

/// <summary>
/// One layer of a tooth: puts a copy of its model in the scene, shows one level of detail, turns
/// see-through and drops away from its place.
/// </summary>
public class RenderObject_Tooth {
	private const float SEE_THROUGH_ALPHA = 0.3f;
	private const float DROP_SPEED = 2.0f;
	private const float DROP_DISTANCE = 1.0f;

	public float explodeEffect = 0.0f;
	public bool dropAway = false;
	public GameObject model = null;
	string modelPath;
	Tooth owner;
	Vector3 homePosition;
	float dropped = 0.0f;

	public RenderObject_Tooth(string path, string layerName, Tooth owner) {
		modelPath = path + "_" + layerName;
		this.owner = owner;
	}
	public void StartRendering() {
		GameObject original = Resources.Load(modelPath) as GameObject;
		if(original == null) {
			Debug.LogError("Error loading model " + modelPath);
			return;
		}
		model = Object.Instantiate(original) as GameObject;
		// Models are of the left side; right teeth are mirrored.
		if(owner.right) {
			model.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
		}
		homePosition = model.transform.position;
		ChangeLOD(owner.currentLOD);
	}
	/// <summary>
	/// The model's children are its levels of detail, 0 the finest; only child lod stays active.
	/// </summary>
	public void ChangeLOD(int lod) {
		if(model == null) { return; }
		for(int i=0;i<model.transform.childCount;i++) {
			model.transform.GetChild(i).gameObject.SetActive(i == lod);
		}
	}
	public void SetSolid(bool solid) {
		if(model == null) { return; }
		foreach(MeshRenderer mr in model.GetComponentsInChildren<MeshRenderer>()) {
			Color c = mr.material.color;
			c.a = solid ? 1.0f : SEE_THROUGH_ALPHA;
			mr.material.color = c;
		}
	}
	/// <summary>
	/// While dropAway is set the layer falls away from its place, lower teeth down and upper teeth
	/// up; when it is cleared the layer is back in its place.
	/// </summary>
	public void Update() {
		if(model == null) { return; }
		if(dropAway) {
			dropped = Mathf.Min(dropped + DROP_SPEED * Time.deltaTime, DROP_DISTANCE);
		}
		else {
			dropped = 0.0f;
		}
		model.transform.position = homePosition + new Vector3(0.0f, owner.upper ? dropped : -dropped, 0.0f);
	}
}
