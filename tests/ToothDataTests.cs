/*
 * Loads the landmarks and arrows of one test model into ToothData slot 2 and compares the vectors,
 * and checks that a missing spreadsheet is logged and gives null.
 */
using Priralin;
using UnityEngine;
using Xunit;

public class ToothDataTests : Fixture {
	const string MODEL = "ToothModels/Left/LL9/LL9_Enamel";

	/// <summary>
	/// Compares component by component within 1e-4, so rounded values such as 0.7071 (one over the
	/// square root of two) pass.
	/// </summary>
	static void Near(float x, float y, float z, Vector3 v) {
		Assert.Equal(new[] { x, y, z }, new[] { v.x, v.y, v.z }, (a, b) => System.Math.Abs(a - b) < 1e-4f);
	}
	[Fact]
	public void LandmarksAndArrowsComeFromChildrenWithThreeVertices() {
		ToothData data = new ToothData();
		data.LoadInfo(MODEL, 2);
		ToothInfo info = data.info[2];
		Near(0, 0, 0, info.centrePoint);
		Near(0, 0, 1, info.upDirection);
		// Equal x and z with a length of 1 show that the side direction comes out normalised.
		Near(0.7071f, 0, 0.7071f, info.sideDirection);
		Near(0, -1, 0, info.frontDirection);

		data.LoadArrows(MODEL, 2);
		ArrowData[] arrows = data.arrowInf[2].arrows;
		Assert.Equal(2, data.arrowInf[2].numArrows);
		Assert.Equal("Fine", arrows[0].name);
		Near(1, 2, 3, arrows[0].thePoint);
		Near(0, 0, 1, arrows[0].outDirection);
		Near(0, 1, 0, arrows[0].camDirection);
		Assert.Equal("Coarse", arrows[1].name);
		Near(0, -1, 0, arrows[1].outDirection);
		Near(0, 0, 0.7071f, arrows[1].camDirection);
	}
	[Fact]
	public void MissingSpreadsheetIsLoggedAndGivesNull() {
		// Spreadsheet.FromResourcePath logs the path before it returns null, which is what the
		// Contains check relies on.
		Assert.Null(Spreadsheet.FromResourcePath("ToothData/Missing"));
		Assert.Contains("ToothData/Missing", errors.ToString());
	}
}
