/*
 * Drives the two button components with pointer events and engine steps. Each test subclass writes
 * one letter per callback into its log, so a single string checks the order and count of down,
 * hold and up calls. For the flat button, the tests also check the image alpha and the scale, and
 * the hover flag that InitButton copies into allowHover.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ButtonTests : GameTest {
	/// <summary>
	/// Each override appends one letter, so "DHHHU" reads as one down, three holds and one up.
	/// </summary>
	private class Button : ALRIVIKButton {
		public string log = "";
		protected override void ButtonDown () { log += "D"; }
		protected override void ButtonHold () { log += "H"; }
		protected override void ButtonUp () { log += "U"; }
	}

	private class Flat : ALRIVIKFlatButton {
		public string log = "";
		public bool hover;
		/// <summary>
		/// The hover field is set after Make has added the component, so allowHover only picks it
		/// up if InitButton runs later, in the first Engine.Step.
		/// </summary>
		protected override void InitButton () { allowHover = hover; }
		protected override void ButtonDown () { log += "D"; }
		protected override void ButtonHold () { log += "H"; }
		protected override void ButtonUp () { log += "U"; }
	}

	/// <summary>
	/// One shared event is passed to every handler, and no field of it is ever set.
	/// </summary>
	private static readonly PointerEventData touch = new PointerEventData();

	/// <summary>
	/// Compares the Image alpha and the x and y of local scale. In these tests 0.25 and 1 are the
	/// resting look, and 1 and 1.3 are the pressed look.
	/// </summary>
	private static void Looks (Flat b, float alpha, float scale) {
		Assert.Equal(alpha, b.GetComponent<Image>().color.a);
		Assert.Equal(scale, b.transform.localScale.x);
		Assert.Equal(scale, b.transform.localScale.y);
	}

	[Fact]
	public void PressAndReleaseFireTheTriggersAndHoldRunsEachFixedStep () {
		var b = Make("Button", Vector3.zero, typeof(Animator), typeof(Button)).GetComponent<Button>();
		var animator = b.GetComponent<Animator>();
		// A first step starts the component before any pointer event reaches it.
		Engine.Step();
		b.OnPointerDown(touch);
		Assert.True(animator.GetBool("Hold"));
		Assert.False(animator.GetBool("Release"));
		// Three steps while held give three H entries. The two steps after release add none, so
		// holding stops with the up event.
		Engine.Step(3);
		b.OnPointerUp(touch);
		Assert.True(animator.GetBool("Release"));
		Engine.Step(2);
		Assert.Equal("DHHHU", b.log);
	}

	[Fact]
	public void TheFlatButtonLightsUpWhileHeldAndSlidesOnOnlyWithHover () {
		var b = Make("Flat", Vector3.zero, typeof(Image), typeof(Flat)).GetComponent<Flat>();
		var hover = Make("Hover", Vector3.zero, typeof(Image), typeof(Flat)).GetComponent<Flat>();
		hover.hover = true;
		Engine.Step();
		Looks(b, 0.25f, 1);
		b.OnPointerEnter(touch);
		Assert.Equal("", b.log);
		b.OnPointerDown(touch);
		// A second down while already held adds no second D, as the final "DHHU" shows.
		b.OnPointerDown(touch);
		Looks(b, 1, 1.3f);
		Engine.Step(2);
		// Leaving the button while it is still held keeps the pressed look.
		b.OnPointerExit(touch);
		Looks(b, 1, 1.3f);
		b.OnPointerUp(touch);
		// A repeated up adds no second U and leaves the resting look.
		b.OnPointerUp(touch);
		Looks(b, 0.25f, 1);
		Engine.Step();
		Assert.Equal("DHHU", b.log);

		// With no step between down and up, the hover button logs no H.
		hover.OnPointerEnter(touch);
		hover.OnPointerDown(touch);
		Looks(hover, 1, 1.3f);
		hover.OnPointerExit(touch);
		hover.OnPointerUp(touch);
		Looks(hover, 0.25f, 1);
		Assert.Equal("DU", hover.log);
	}
}
