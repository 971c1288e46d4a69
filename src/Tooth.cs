/*
 * Represents one tooth as up to four RenderObject_Tooth layers built in StartRendering, and passes
 * solidity, drop-away, LOD and per-frame updates to each layer that exists. Dentine and pulp exist
 * only when game.ToothInTrial accepts the tooth, and the extra layer only for upper tooth 6, so
 * every forwarding method checks for null.
 */
using UnityEngine;

public class Tooth {
	public bool upper;
	public bool right;
	public int toothNumber;
	public int currentLOD = 1;

	public RenderObject_Tooth enamelObject;
	public RenderObject_Tooth dentineObject;
	public RenderObject_Tooth pulpObject;
	public RenderObject_Tooth extraObject;
	public Tooth() {

	}
	public void StartRendering() {
		// Models always come from the Left folder whatever right is set to; upper tooth 3 gives
		// the base path ToothModels/Left/UL3/UL3, with the layer name passed separately.
		string path = "ToothModels/Left/";
		string toothPiece = string.Empty;
		if(this.upper) {
			toothPiece = "UL" + toothNumber;
		}
		else {
			toothPiece = "LL" + toothNumber;
		}
		path = path + toothPiece + "/" + toothPiece;
		enamelObject = new RenderObject_Tooth(path, "Enamel", this);
		enamelObject.StartRendering();
		enamelObject.explodeEffect = 0.5f;
		if(game.ToothInTrial(this))
		{
		dentineObject = new RenderObject_Tooth(path, "Dentine", this);
		dentineObject.StartRendering();
		dentineObject.explodeEffect = -0.5f;
        }
        else
            dentineObject=null;
		if(game.ToothInTrial(this))
		{
		pulpObject = new RenderObject_Tooth(path, "Pulp", this);
		pulpObject.StartRendering();
		pulpObject.explodeEffect = -0.5f;
		}
		else
            pulpObject=null;
		extraObject = null;
		if(this.upper) {
			if(toothNumber == 6) {
				extraObject = new RenderObject_Tooth(path, "Carries", this);
				extraObject.StartRendering();
				extraObject.explodeEffect = 0.5f;
			}
		}
	}
	public void MakeDentineSolid(bool solid = true) {
		if(dentineObject != null) {
			dentineObject.SetSolid(solid);
		}
	}
	public void MakeEnamelSolid(bool solid = true) {
		if(enamelObject != null) {
			enamelObject.SetSolid(solid);
		}
	}
	public void DropAway(bool drop = true) {
		if(enamelObject != null) {
			enamelObject.dropAway = drop;
		}
		if(dentineObject != null) {
			dentineObject.dropAway = drop;
		}
		if(pulpObject != null) {
			pulpObject.dropAway = drop;
		}
		if(extraObject != null) {
			extraObject.dropAway = drop;
		}
	}
	/// <summary>
	/// Layers are told to switch only when lod differs from currentLOD, which starts at 1.
	/// </summary>
	public void ChangeLOD(int lod) {
		if(lod != currentLOD) {
			if(enamelObject != null) { enamelObject.ChangeLOD(lod); }
			if(dentineObject != null) { dentineObject.ChangeLOD(lod); }
			if(pulpObject != null) { pulpObject.ChangeLOD(lod); }
			if(extraObject != null) { extraObject.ChangeLOD(lod); }
			currentLOD = lod;
		}
	}
	/// <summary>
	/// elapsed is not passed on; each layer's Update takes no arguments.
	/// </summary>
	public void Update(float elapsed) {
		if(enamelObject != null) {
			enamelObject.Update();
		}
		if(dentineObject != null) {
			dentineObject.Update();
		}
		if(pulpObject != null) {
			pulpObject.Update();
		}
		if(extraObject != null) {
			extraObject.Update();
		}
	}
}
