/*
 * Checks the fade canvas, the shared animation coroutines, the counting text, the typing text and
 * several scene helpers by stepping the engine frame by frame. The test class is itself the
 * delegate of the fade, animation and typing components, so their callbacks land in calls with a
 * frame number or tag. This lets the tests assert both order and timing. The helper test redirects
 * Console to read what the measuring tool and web loader print.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SolnoDex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests : GameTest, ALRIVIKFadeCanvasDelegate, ALRIVIKAnimationDelegate, ALRIVIKProgresiveTextDelegate {
	/// <summary>
	/// One entry per delegate callback, in the order they arrive.
	/// </summary>
	private readonly List<string> calls = new List<string>();

	void ALRIVIKFadeCanvasDelegate.DidFadeIn () { calls.Add("in " + Time.frameCount); }
	void ALRIVIKFadeCanvasDelegate.DidFadeOut () { calls.Add("out " + Time.frameCount); }
	void ALRIVIKAnimationDelegate.AnimationFinished (uint tag) { calls.Add(tag + " " + Time.frameCount); }
	void ALRIVIKProgresiveTextDelegate.ProgresiveTextDidFinished () { calls.Add("typed"); }

	[Fact]
	public void TheFadeCanvasWaitsFadesToBlackHoldsFadesBackAndGoes () {
		var canvas = Make("Canvas", Vector3.zero);
		var fade = Child(canvas, "Fade", typeof(Image), typeof(ALRIVIKFadeCanvas));
		fade.GetComponent<ALRIVIKFadeCanvas>().canvasDelegate = this;
		var image = fade.GetComponent<Image>();
		image.color = Color.clear;
		// Without a parent or a delegate it removes itself.
		var alone = Make("Alone", Vector3.zero, typeof(Image), typeof(ALRIVIKFadeCanvas));
		// Clear up to frame 61, half black at 68, fully black by 104, half at 110 and clear at
		// 116. DidFadeIn comes at 74 and DidFadeOut at 116, so black is held between the two
		// fades.
		Engine.Step(61);
		Assert.Equal(Color.clear, image.color);
		Engine.Step(7);
		Assert.Equal(0.5f, image.color.a, 3);
		Engine.Step(36);
		Assert.Equal(Color.black, image.color);
		Engine.Step(6);
		Assert.Equal(0.5f, image.color.a, 3);
		Engine.Step(6);
		Assert.Equal(new[] { "in 74", "out 116" }, calls);
		Assert.Equal(Color.clear, image.color);
		// The parent canvas is destroyed by frame 116 along with the fade under it. A destroyed
		// Unity object tests false.
		Assert.False(canvas);
		Assert.False(alone);
	}

	[Fact]
	public void AnimationsEaseOverTimeAndCallBackWithTheirTags () {
		var moved = Make("Moved", Vector3.zero, typeof(SpriteRenderer), typeof(Image), typeof(ALRIVIKInstantiater));
		var turned = Make("Turned", Vector3.zero);
		var flickered = Make("Flickered", Vector3.zero, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		var sprite = moved.GetComponent<SpriteRenderer>();
		var image = moved.GetComponent<Image>();
		var runner = moved.GetComponent<ALRIVIKInstantiater>();
		var animation = ALRIVIKAnimation.sharedAnimationManager;
		// Tags are 7 for the move and 3 for the rotation. The image fade gets no delegate, so it
		// reports nothing.
		runner.StartCoroutine(animation.MoveOverSeconds(moved, new Vector3(4, 2), 1, 7, this));
		runner.StartCoroutine(animation.RotateOverSeconds(turned, 270, 0.5f, 3, this));
		runner.StartCoroutine(animation.FadeOverSeconds(sprite, 0.2f, 0.5f, this));
		runner.StartCoroutine(animation.FadeImageOverSeconds(image, 0.5f));
		runner.StartCoroutine(animation.FlickerSprite(flickered, 0.3f));
		var counter = Make("Counter", Vector3.zero, typeof(Text), typeof(TTCountingUI)).GetComponent<TTCountingUI>();
		counter.initialValue = 10;
		counter.finalValue = 70;
		counter.timeInSeconds = 1;
		// The flicker hides the sprite as soon as the coroutine starts, before any step.
		Assert.False(flickered.enabled);
		Engine.Step(6);
		// In this test it toggles every six frames: shown at 6, hidden at 12, and shown again at
		// 30.
		Assert.True(flickered.enabled);
		Engine.Step(6);
		Assert.False(flickered.enabled);
		// A quarter of the time in, the move has eased a tenth of the way; halfway, half.
		Engine.Step(3);
		Assert.Equal(0.4f, moved.transform.position.x, 3);
		Assert.Equal(0.2f, moved.transform.position.y, 3);
		// At frame 15 the 0.5 s rotation is halfway, 135 of 270 degrees. The sprite fade from
		// alpha 1 toward 0.2 is halfway at 0.6.
		Assert.Equal(135, turned.transform.eulerAngles.z, 2);
		Assert.Equal(0.6f, sprite.color.a, 3);
		Assert.Equal(0.5f, image.color.a, 3);
		Engine.Step(15);
		// At frame 30 the counter is halfway through its second: 10 + 60 × 0.5 = 40.
		Assert.Equal("40", counter.GetComponent<Text>().text);
		// Rotation tag 3 finishes at frame 30. The sprite fade, called with no tag, reports 0 on
		// the same frame.
		Assert.Equal(new[] { "3 30", "0 30" }, calls);
		Assert.Equal(270, turned.transform.eulerAngles.z, 3);
		Assert.Equal(0.2f, sprite.color.a);
		Assert.Equal(0, image.color.a);
		Assert.True(flickered.enabled);
		Engine.Step(30);
		Assert.Equal("70", counter.GetComponent<Text>().text);
		// The text reads 70 at frame 60, but completed only turns true one step later.
		Assert.False(counter.completed);
		Engine.Step();
		Assert.True(counter.completed);
		// The one-second move reports its tag 7 at frame 61.
		Assert.Equal("7 61", calls[2]);
		Assert.Equal(new Vector3(4, 2), moved.transform.position);
	}

	[Fact]
	public void ANewTextStopsTheTypingOfTheOldOne () {
		var typed = Make("Typed", Vector3.zero, typeof(Text), typeof(ALRIVIKProgresiveText)).GetComponent<ALRIVIKProgresiveText>();
		typed.textDelegate = this;
		Engine.Step();
		typed.profresiveText = "abcdef";
		Engine.Step(2);
		// The new text replaces "abcdef" after two frames of typing.
		typed.profresiveText = "xy";
		Engine.Step(30);
		Assert.Equal("xy", typed.profresiveText);
		// Only one finish callback arrives, so the interrupted typing never reports.
		Assert.Equal(new[] { "typed" }, calls);
	}

	[Fact]
	public void SceneHelpersActOnTheirEvents () {
		var console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try {
			// Reset to 0 so the 60 checked below must come from one of the helpers.
			Application.targetFrameRate = 0;
			var helpers = Make("Helpers", Vector3.zero, typeof(ALRIVIKLevelManager), typeof(ALRIVIKInstantiater), typeof(ALRIVIKWebLoader), typeof(ALRIVIKDelayedEvent));
			var ruler = Make("Ruler", Vector3.zero, typeof(SpriteRenderer), typeof(ALRIVIKMeasureTool));
			// At Sprite.Create's default of 100 pixels per unit, the 250 by 100 rect is 2.5 by 1
			// units. At scale 2 the tool prints 5x2.
			ruler.GetComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 250, 100), Vector2.zero);
			ruler.transform.localScale = new Vector3(2, 2);
			// Without a sprite it measures nothing.
			Make("Blank", Vector3.zero, typeof(ALRIVIKMeasureTool));
			// The crate made here is not found as a live Image by the search below; only the copy
			// made by the listener is.
			var crate = Engine.MakePrefab(Make("Crate", Vector3.zero, typeof(Image)));
			var delayed = helpers.GetComponent<ALRIVIKDelayedEvent>();
			delayed.delay = 0.5f;
			delayed.system.AddListener(() => {
				helpers.GetComponent<ALRIVIKInstantiater>().InstantiateObject(crate);
				helpers.GetComponent<ALRIVIKWebLoader>().LoadWeb("https://example.com");
			});
			Engine.Step(30);
			// After 30 frames, the 0.5 s delay at 60 frames a second, nothing has fired yet. The
			// copy appears on frame 31.
			Assert.Null(UnityEngine.Object.FindObjectOfType<Image>());
			Engine.Step();
			var copy = UnityEngine.Object.FindObjectOfType<Image>().gameObject;
			helpers.GetComponent<ALRIVIKInstantiater>().DestroyObject(copy);
			Engine.Step();
			Assert.False(copy);
			Assert.Equal(60, Application.targetFrameRate);
			// Line breaks are turned into bars, so each printed line ends in one.
			Assert.Equal("Ruler:5x2|OpenURL https://example.com|", output.ToString().Replace(Environment.NewLine, "|"));
		} finally {
			// Console is restored even if an assertion above throws.
			Console.SetOut(console);
		}
		// Bounds over x 0..4, y 0..2 and x 1..7, y 1..5 overlap around (2.5, 1.5).
		Assert.Equal(new Vector2(2.5f, 1.5f), new Bounds(new Vector3(2, 1), new Vector3(4, 2)).IntersectPoint(new Bounds(new Vector3(4, 3), new Vector3(6, 4))));
	}
}
