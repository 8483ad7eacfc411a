/*
 * Waits one second after start, fades a child Image from clear to black over 0.2 seconds, holds
 * black for half a second, then fades back to clear. The optional delegate is told when the screen
 * is fully black and again when it is fully clear, so a listener can change what lies behind the
 * black screen. When the sequence ends it destroys its parent object if it has one, otherwise its
 * own object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ALRIVIKFadeCanvas : MonoBehaviour {
	private Image fadeImage;
	private float fadeTime = 0.2f;
	private float blackTime = 0.5f;
	private float waitTime = 1f;
	
	public ALRIVIKFadeCanvasDelegate canvasDelegate;
	
	void Awake() {
		this.fadeImage = this.GetComponentInChildren<Image>();
	}
	
	void Start() {
		this.StartCoroutine("FadeEnumerator");
	}
	
	/// <summary>
	/// Each phase yields to the end of the frame and then adds Time.deltaTime, so durations follow
	/// real frame time. The exact color is set after each fade loop because the last lerp step
	/// stops short of t = 1.
	/// </summary>
	IEnumerator FadeEnumerator() {
		float currentTime = 0f;
		
		// Wait
		while (currentTime < waitTime) {
			yield return new WaitForEndOfFrame();
			currentTime += Time.deltaTime;
		}
		
		// Fade to black
		currentTime = 0f;
		while (currentTime < fadeTime) {
			this.fadeImage.color = Color.Lerp(Color.clear, Color.black, currentTime/fadeTime);
			yield return new WaitForEndOfFrame();
			currentTime += Time.deltaTime;
		}
		this.fadeImage.color = Color.black;
		
		if (canvasDelegate != null) {
			canvasDelegate.DidFadeIn();
		}
		
		// Wait
		currentTime = 0f;
		while (currentTime < blackTime) {
			yield return new WaitForEndOfFrame();
			currentTime += Time.deltaTime;
		}
		
		
		// Fade back out
		currentTime = 0f;
		while (currentTime < fadeTime) {
			this.fadeImage.color = Color.Lerp(Color.black, Color.clear, currentTime/fadeTime);
			yield return new WaitForEndOfFrame();
			currentTime += Time.deltaTime;
		}
		this.fadeImage.color = Color.clear;
		
		if (canvasDelegate != null) {
			canvasDelegate.DidFadeOut();
		}
		
		if (this.transform.parent) {
			Destroy(this.transform.parent.gameObject);
		} else {
			Destroy(this.gameObject);
		}
	}
}
