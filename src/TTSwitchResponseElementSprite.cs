using UnityEngine;

/// <summary>
/// TT switch response element sprite.
/// </summary>
public class TTSwitchResponseElementSprite : TTSwitchResponseElement {
	public Sprite switchSprite;
	public AudioClip switchOnAudio;
	public AudioClip switchOffAudio;
	private Sprite originalSprite;
	private AudioSource source;

	void Awake () {
		// The starting sprite is stored so switchOff can restore it.
		originalSprite = characterSpriteRenderer.sprite;
		source = GetComponent<AudioSource>();
	}

	///<summary>
	/// Reimplementation for switchOn
	/// </summary>
	public override void switchOn () {
		characterSpriteRenderer.sprite = switchSprite;
		if (source) {
			source.clip = switchOnAudio;
			source.Play();
		}
	}

	///<summary>
	/// Reimplementation for switchOff
	/// </summary>
	public override void switchOff () {
		characterSpriteRenderer.sprite = originalSprite;
		if (source) {
			source.clip = switchOffAudio;
			source.Play();
		}
	}
}
