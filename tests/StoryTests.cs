using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class StoryTests : GameTest, TTStoryManagerDelegate {
	private readonly List<TTStoryLine> told = new List<TTStoryLine>();
	private TTIndividualStoryCanvas canvas;
	private TTStoryManager manager;
	private Text text;

	void TTStoryManagerDelegate.DidFinishedLine (TTStoryLine line) { told.Add(line); }

	void TTStoryManagerDelegate.DidFinishedStory () {
		told.Add(null);
		canvas.DidFinishedStory();
	}

	/// <summary>Taps on, then steps (tapping each frame) until the bubble shows the key; the frames taken.</summary>
	private int Say (string key) {
		int frames = 0;
		manager.OnPointerClick(new PointerEventData());
		while (text.text != key && frames < 999) {
			Engine.Step();
			frames++;
			// A tap while the line is still being typed is ignored.
			manager.OnPointerClick(new PointerEventData());
		}
		Engine.Step(2);
		return frames;
	}

	[Fact]
	public void AStoryPlaysItsLinesToTheEndWithATapAfterEachTypedLine () {
		var id = TTStorieIdentifier.JalapenoRestaurant_Mariachi;
		var portraits = TTResourcesManager.shared.portraits;
		canvas = Program.StoryCanvas(id);
		TTStorieIdentifier? ended = null;
		canvas.onCompleteAction = identifier => ended = identifier;
		manager = canvas.GetComponent<TTStoryManager>();
		text = canvas.GetComponentInChildren<Text>();
		var audio = canvas.GetComponent<AudioSource>();
		var bubble = canvas.GetComponentInChildren<TTStoryBubble>().transform;
		var slots = Array.ConvertAll(manager.characters, character => character.GetComponent<Image>());
		// Listens in on the manager in place of the canvas, passing the end on to the canvas.
		manager.enabled = false;
		Engine.Step();
		manager.storyDelegate = this;
		manager.enabled = true;
		Engine.Step(31);
		// Half way through slot 0's one-second fade in; slot 1 is tinted clear.
		Assert.Same(portraits[TTPortraitIdentifier.DawnDamage], slots[0].sprite);
		Assert.Equal(0.5f, slots[0].color.a, 3);
		Assert.Same(portraits[TTPortraitIdentifier.MariachiNormal], slots[1].sprite);
		Assert.Equal(Color.clear, slots[1].color);

		var frames = new List<int>();
		for (int n = 0; n < 20; n++) {
			// Each text is typed at a character per 0.02 s after the fades, tints and waits before it.
			frames.Add(Say("level_06_story_" + n.ToString("00")));
			if (n == 0) {
				// Without a tap the story stays on the typed line.
				Engine.Step(120);
				Assert.Equal("level_06_story_00", text.text);
				Assert.Equal(5, told.Count);
			}
			Assert.Equal(n >= 3, audio.isPlaying);
			// The bubble turns toward the speaker in slot 3, on its right.
			Assert.Equal(n == 15 ? -1 : 1, bubble.localScale.x);
			if (n == 5) {
				Assert.Equal(Color.black, slots[1].color);
			}
			if (n == 7) {
				Assert.Equal(Color.white, slots[1].color);
			}
			if (n == 15) {
				Assert.False(slots[2].gameObject.activeSelf);
				Assert.Equal(0, slots[1].color.a);
				Assert.Same(portraits[TTPortraitIdentifier.MariachiCannon], slots[3].sprite);
				Assert.Equal(1, slots[3].color.a);
			}
		}
		Assert.Equal(new[] { 63, 32, 32, 182, 32, 47, 32, 62, 32, 32, 32, 32, 32, 32, 32, 152, 77, 212, 32, 32 }, frames);
		Assert.Equal(0, slots[3].color.a);
		Assert.Same(portraits[TTPortraitIdentifier.DawnSerious], slots[0].sprite);
		manager.OnPointerClick(new PointerEventData());
		Assert.Equal(id, ended);
		Assert.Equal(new List<TTStoryLine>(TTStoriesStore.shared.stories[id]) { null }, told);
		Engine.Step();
		Assert.False(canvas);
	}

	private static Text Label (string key) {
		var label = Make(key, Vector3.zero, typeof(Text), typeof(TTLocalizableText));
		label.GetComponent<TTLocalizableText>().localizableIdentifier = key;
		Engine.Step();
		return label.GetComponent<Text>();
	}

	[Fact]
	public void LabelsShowTheirKeysTextInTheSystemsLanguage () {
		Assert.Equal("Level completed", Label("level_completed").text);
		Assert.Equal("Level completed", Label("Level_Completed").text);
		Assert.Equal("no_such_key", Label("no_such_key").text);
		var english = TTLanguageManager.sharedManager;
		var culture = CultureInfo.CurrentUICulture;
		try {
			CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
			TTLanguageManager.sharedManager = (TTLanguageManager)Activator.CreateInstance(typeof(TTLanguageManager), true);
			Assert.Equal("Nivel completado", Label("level_completed").text);
		} finally {
			CultureInfo.CurrentUICulture = culture;
			TTLanguageManager.sharedManager = english;
		}
	}
}
