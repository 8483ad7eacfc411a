// The host's part: starts the game as the engine would. The scenes it plays are laid out in
// code, as their scene files would lay them out; the story is tapped on after each typed line.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	public static void Main () {
		Engine.RegisterScene("Start", () => {
			new GameObject("Start").AddComponent<TTStartSceneController>().gameObject.AddComponent<TTSceneManager>();
		});
		Engine.RegisterScene("01-introduction", () => {
			var canvas = StoryCanvas(TTStorieIdentifier.Introduction);
			var next = new GameObject("Next").AddComponent<TTSceneManager>();
			canvas.onCompleteAction = identifier => next.ChangeScene("Menu");
		});
		Engine.RegisterScene("Menu", () => new GameObject("Menu").AddComponent<TTMenuController>());

		SceneManager.LoadScene("Start");
		Console.WriteLine("Scene: Start");
		UnityEngine.Object.FindObjectOfType<TTStartSceneController>().NextScene();
		string scene = "Start";
		while (scene != "Menu" || UnityEngine.Object.FindObjectOfType<TTMenuController>() != null) {
			Engine.Step();
			if (SceneManager.GetActiveScene().name != scene) {
				scene = SceneManager.GetActiveScene().name;
				Console.WriteLine("Scene: " + scene);
			}
			var story = UnityEngine.Object.FindObjectOfType<TTStoryManager>();
			if (story != null) {
				var bubbleText = UnityEngine.Object.FindObjectOfType<ALRIVIKProgresiveText>().GetComponent<Text>();
				string shown = bubbleText.text;
				// The story takes a tap only once its line is typed out, and then moves on.
				story.OnPointerClick(new PointerEventData());
				if (bubbleText.text != shown) {
					Console.WriteLine("  " + shown);
				}
			}
		}
	}

	/// <summary>
	/// A story canvas as its prefab lays it out: four portrait slots and one bubble with its text.
	/// </summary>
	public static TTIndividualStoryCanvas StoryCanvas (TTStorieIdentifier identifier) {
		var canvas = new GameObject("StoryCanvas").AddComponent<TTIndividualStoryCanvas>();
		canvas.identifier = identifier;
		var manager = canvas.gameObject.AddComponent<TTStoryManager>();
		canvas.gameObject.AddComponent<AudioSource>();
		manager.characters = new TTStoryCharacter[4];
		for (int slot = 0; slot < 4; slot++) {
			var character = new GameObject("Slot" + slot);
			character.transform.SetParent(canvas.transform);
			character.transform.localPosition = new Vector3(slot * 4 - 6, 0);
			character.AddComponent<Image>();
			manager.characters[slot] = character.AddComponent<TTStoryCharacter>();
		}
		var bubble = new GameObject("Bubble");
		bubble.transform.SetParent(canvas.transform);
		bubble.AddComponent<Image>();
		bubble.AddComponent<AudioSource>();
		bubble.AddComponent<TTStoryBubble>();
		var text = new GameObject("Text");
		text.transform.SetParent(bubble.transform);
		text.AddComponent<Text>();
		text.AddComponent<ALRIVIKProgresiveText>();
		return canvas;
	}
}
