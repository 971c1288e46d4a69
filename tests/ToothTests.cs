/*
 * Builds single teeth with chosen side, jaw and number, then checks the layers StartRendering
 * makes and how LOD changes, see-through enamel and dropping move those layers' models.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ToothTests : Fixture {
	[Fact]
	public void TrialGivesInnerLayersToFirstMolarsOnly() {
		// Right teeth are mirrored by an x scale of −1; number 6 passes game.ToothInTrial, so all
		// four layers get models.
		Tooth molar = new Tooth { upper = true, right = true, toothNumber = 6 };
		Tooth incisor = new Tooth { toothNumber = 1 };
		molar.StartRendering();
		incisor.StartRendering();
		Assert.All(new[] { molar.enamelObject, molar.dentineObject, molar.pulpObject, molar.extraObject }, l => Assert.NotNull(l.model));
		Assert.Equal(-1.0f, molar.enamelObject.model.transform.localScale.x);
		Assert.NotNull(incisor.enamelObject.model);
		Assert.Equal(1.0f, incisor.enamelObject.model.transform.localScale.x);
		// A tooth outside the trial gets only its enamel; its other layers stay null.
		Assert.Null(incisor.dentineObject);
		Assert.Null(incisor.pulpObject);
		Assert.Null(incisor.extraObject);
		Assert.Equal("", errors.ToString());
	}
	[Fact]
	public void LayersChangeDetailTurnSeeThroughAndDropAway() {
		Tooth tooth = new Tooth { toothNumber = 9 };
		tooth.StartRendering();
		GameObject model = tooth.enamelObject.model;
		bool[] Shown() { return model.GetComponentsInChildren<Transform>().Skip(1).Select(t => t.gameObject.activeSelf).ToArray(); }
		// Of the model's three LOD children, only the middle one, LOD 1, starts active.
		Assert.Equal(new[] { false, true, false }, Shown());
		tooth.ChangeLOD(0);
		Assert.Equal(new[] { true, false, false }, Shown());
		// Asking again for the LOD in use leaves the children as they are, so the tooth does not
		// pass a repeat on to its layers.
		model.transform.GetChild(1).gameObject.SetActive(true);
		tooth.ChangeLOD(0);
		Assert.True(model.transform.GetChild(1).gameObject.activeSelf);

		tooth.MakeEnamelSolid(false);
		Assert.All(model.GetComponentsInChildren<MeshRenderer>(), r => Assert.True(r.material.color.a < 1.0f));
		tooth.MakeEnamelSolid(true);
		Assert.All(model.GetComponentsInChildren<MeshRenderer>(), r => Assert.Equal(1.0f, r.material.color.a));

		// Tooth 9 with upper false drops downward; the layer moves by DROP_SPEED × Time.deltaTime,
		// which Fixture sets to 0.1 s rather than the value passed to Update, so y goes 0 → −0.2 →
		// −0.4, limited to −1.
		tooth.DropAway();
		tooth.Update(0.1f);
		float first = model.transform.position.y;
		tooth.Update(0.1f);
		Assert.True(first < 0.0f && model.transform.position.y < first);
		tooth.DropAway(false);
		tooth.Update(0.1f);
		// Clearing the drop resets the distance, so the model goes straight back to its home y of
		// 0.
		Assert.Equal(0.0f, model.transform.position.y);
	}
}
