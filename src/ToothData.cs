/*
 * Loads once, through The(), the geometry each tooth needs: a local frame from a _Point prefab and
 * a list of arrow anchors from an _ArrowPoints prefab, plus two spreadsheets. Each value is read
 * from the first three vertices of child meshes in prefabs under Resources. Slots 0 to 7 hold
 * lower teeth LL1 to LL8 and slots 8 to 15 hold upper teeth UL1 to UL8, all from the Left folder.
 */
using Priralin;
using UnityEngine;

public class ToothInfo {
	public Vector3 centrePoint;
	public Vector3 upDirection;
	public Vector3 sideDirection;
	public Vector3 frontDirection;
	public ToothInfo() {

	}
}
public class ArrowData {
	public string	name;
	public Vector3	thePoint;
	public Vector3	outDirection;
	public Vector3	camDirection;
	public ArrowData() {

	}
}
public class ArrowInfo {
	public int numArrows = 0;
	public ArrowData [] arrows = null;
	public ArrowInfo() {

	}
	/// <summary>
	/// Replaces any previous array with num new ArrowData objects.
	/// </summary>
	public void SetNumArrows(int num) {
		numArrows = num;
		arrows = new ArrowData[numArrows];
		for(int i=0;i<numArrows;i++) {
			arrows[i] = new ArrowData();
		}
	}
}

public class ToothData {
	public const int NUM_PER_SIDE = 8;
	public const int NUM_INFOS = 16;
	public const int NUM_TEETH = 32;

	public static ToothData instance = null;

	public Spreadsheet toothInfoSheet = null;
	public Spreadsheet dentalTermsSheet = null;

	public ToothInfo [] info = new ToothInfo[NUM_INFOS];
	public ArrowInfo [] arrowInf = new ArrowInfo[NUM_INFOS];
	public ToothData() {
		for(int i=0;i<NUM_INFOS;i++) {
			info[i] = new ToothInfo();
			arrowInf[i] = new ArrowInfo();
		}
	}
	public void LoadData() {
		for(int i=0;i<NUM_PER_SIDE;i++) {
			int tNum = i+1;
			LoadInfo("ToothData/Left/LL" + tNum + "/LL" + tNum + "_Point",i);
			LoadInfo("ToothData/Left/UL" + tNum + "/UL" + tNum + "_Point",NUM_PER_SIDE+i);
			LoadArrows("ToothData/Left/LL" + tNum + "/LL" + tNum + "_ArrowPoints",i);
			LoadArrows("ToothData/Left/UL" + tNum + "/UL" + tNum + "_ArrowPoints",NUM_PER_SIDE+i);
		}
		toothInfoSheet = Spreadsheet.FromResourcePath("ToothData/ToothInfo");
		dentalTermsSheet = Spreadsheet.FromResourcePath("ToothData/DentalTerms");
	}
	public void LoadArrows(string fileName, int idx) {
		GameObject arrowParent = Resources.Load(fileName) as GameObject;
		int numObjs = 0;
		// Two passes use the same filter: the first counts child meshes with more than two
		// vertices to size the array and the second fills it, so the two filters must stay
		// identical.
		foreach(Transform t in arrowParent.transform) {
			if(t) {
				MeshFilter mf = t.GetComponent<MeshFilter>();
				if(mf) {
					Mesh m = mf.sharedMesh;
					if(!m) { m = mf.mesh; }
					if(m && m.vertexCount > 2) {
						numObjs++;
					}
				}
			}
		}
		arrowInf[idx].SetNumArrows(numObjs);
		numObjs = 0;
		foreach(Transform t in arrowParent.transform) {
			if(t) {
				MeshFilter mf = t.GetComponent<MeshFilter>();
				if(mf) {
					Mesh m = mf.sharedMesh;
					if(!m) { m = mf.mesh; }
					if(m && m.vertexCount > 2) {
						arrowInf[idx].arrows[numObjs].name = m.name;
						arrowInf[idx].arrows[numObjs].thePoint = m.vertices[0];
						Vector3 dir1 = m.vertices[1] - m.vertices[0];
						dir1.Normalize();
						Vector3 dir2 = m.vertices[2] - m.vertices[0];
						dir2.Normalize();
						// The out direction is the negated cross product of the unit edges to
						// vertices 1 and 2; camDirection remaps it as (-x, z, -y), so (0, 1, 0)
						// becomes (0, 0, -1), and it is taken before outDirection is normalized.
						arrowInf[idx].arrows[numObjs].outDirection = -Vector3.Cross(dir1, dir2);
						arrowInf[idx].arrows[numObjs].camDirection = new Vector3(-arrowInf[idx].arrows[numObjs].outDirection.x, arrowInf[idx].arrows[numObjs].outDirection.z, -arrowInf[idx].arrows[numObjs].outDirection.y);
						arrowInf[idx].arrows[numObjs].outDirection.Normalize();
						numObjs++;
					}
				}
			}
		}
	}
	public void LoadInfo(string fileName, int idx) {
		GameObject infoLoc = Resources.Load(fileName) as GameObject;
		// Every qualifying child overwrites the slot, so the last one wins; front is side crossed
		// with up, then normalized.
		foreach(Transform t in infoLoc.transform) {
			if(t) {
				MeshFilter mf = t.GetComponent<MeshFilter>();
				if(mf) {
					Mesh m = mf.sharedMesh;
					if(!m) { m = mf.mesh; }
					if(m && m.vertexCount > 2) {
						info[idx].centrePoint = m.vertices[0];
						info[idx].upDirection = m.vertices[1] - m.vertices[0];
						info[idx].upDirection.Normalize();
						info[idx].sideDirection = m.vertices[2] - m.vertices[0];
						info[idx].sideDirection.Normalize();
						info[idx].frontDirection = Vector3.Cross(info[idx].sideDirection, info[idx].upDirection);
						info[idx].frontDirection.Normalize();
					}
				}
			}
		}
	}
	public void Update(float elapsed) {

	}
	/// <summary>
	/// The first call creates and loads the data; later calls return the same instance.
	/// </summary>
	public static ToothData The() {
		if(instance == null) {
			instance = new ToothData();
			instance.LoadData();
		}
		if(instance == null) {
			Debug.LogError("ToothData creation failed");
			return null;
		}
		return instance;
	}
}
