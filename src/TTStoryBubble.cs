/*
 * Speak fills the progressive text, shows the image, loops a sound and faces the bubble toward the
 * speaker. When the text reports it has finished, the loop stops and the TTStoryManager found at
 * Awake is notified.
 */
using UnityEngine;
using UnityEngine.UI;

public class TTStoryBubble : MonoBehaviour, ALRIVIKProgresiveTextDelegate
{
	private ALRIVIKProgresiveText pText;
	private AudioSource source;
	private TTStoryManager storyManager;
	private Image image;

	void Awake()
	{
		pText = GetComponentInChildren<ALRIVIKProgresiveText>();
		pText.textDelegate = this;
		source = GetComponent<AudioSource>();
		storyManager = GameObject.FindObjectOfType<TTStoryManager>();
		image = GetComponent<Image>();
	}

	public void Speak(string text, GameObject character)
	{
		this.pText.profresiveText = text;
		image.enabled = true;
		this.source.Play();
		this.source.loop = true;
		// Mirrored when the speaker is right of the bubble; when the text is a child, giving it
		// the same scale cancels that flip.
		this.transform.localScale = character.transform.localPosition.x > this.transform.localPosition.x? new Vector3(-1,1):Vector3.one;
		this.pText.transform.localScale = this.transform.localScale;

		character.transform.SetAsLastSibling();
		// Drawn last, the bubble sits above its speaker.
		this.transform.SetAsLastSibling();
	}

	public void Quiet()
	{
		this.pText.profresiveText = string.Empty;
		image.enabled = false;
	}

	public void ProgresiveTextDidFinished()
	{
		this.source.loop = false;
		this.storyManager.DidFinishedSpeak();
	}
}
