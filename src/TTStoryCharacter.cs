/*
 * Drives one portrait Image in a story. Speak hands a localized string to the scene's bubble.
 * ChangeSprite and Fade apply at once when the time is zero or negative, or animate in a coroutine
 * otherwise, then call manager.DidFinishedLine once the change is complete.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TTStoryCharacter : MonoBehaviour
{
	[HideInInspector]
	public TTStoryManager manager;
	private Image avatar;
	private TTStoryBubble bubble;

	void Awake()
	{
		this.bubble = GameObject.FindObjectOfType<TTStoryBubble>();
		// This write and the one in TTIndividualStoryCanvas.Awake both set manager, so whichever
		// Awake runs later decides the value kept.
		this.manager = GameObject.FindObjectOfType<TTStoryManager>();
		this.avatar = this.GetComponent<Image>();
	}

	public void Speak(string idText)
	{	
		string word = TTLanguageManager.sharedManager.lt(idText);
		this.bubble.Speak(word, this.gameObject);
	}

	public void ChangeSprite(Sprite s, float t)
	{
		if (t <= 0f){
			this.avatar.sprite = s;
			this.manager.DidFinishedLine();
		}else{
			StartCoroutine(this.changeSpriteEnumerator(s, t));
		}
	}

	public void Fade(Color color, float time = 0f)
	{

		if (time <= 0f){
			this.avatar.color = color;
			this.manager.DidFinishedLine();
		}else{
			StartCoroutine(this.fadeEnumerator(color, time));
		}

	}

	private IEnumerator fadeEnumerator(Color finalColor, float t)
	{
		float elapsedTime = 0.0f;
		Color initialColor = this.avatar.color;
		// Lerps from the colour present at the start; with t = 1 and 0.5 seconds elapsed it shows
		// the midpoint. After the loop the exact final colour is set.
		while (elapsedTime < t)
		{
			this.avatar.color = Color.Lerp(initialColor, finalColor, (elapsedTime/t));
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		this.avatar.color = finalColor;
		this.manager.DidFinishedLine();
	}

	/// <summary>
	/// Fades to clear over t, swaps the sprite, then fades back to the starting colour over t, so
	/// the change takes about 2t.
	/// </summary>
	private IEnumerator changeSpriteEnumerator(Sprite  s, float t)
	{
		float elapsedTime = 0.0f;
		Color initialColor = this.avatar.color;
		Color finalColor = Color.clear;
		while (elapsedTime < t)
		{
			this.avatar.color = Color.Lerp(initialColor, finalColor, (elapsedTime/t));
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		this.avatar.color = finalColor;

		elapsedTime = 0;
		this.avatar.sprite = s;

		while (elapsedTime < t)
		{
			this.avatar.color = Color.Lerp(finalColor, initialColor, (elapsedTime/t));
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		this.avatar.color = initialColor;

		this.manager.DidFinishedLine();
	}
}
