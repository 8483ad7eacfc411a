using UnityEngine;

/// <summary>
/// One step of a story; it tells the manager when it has finished.
/// </summary>
public abstract class TTStoryLine {
	public abstract void Play(TTStoryManager manager);
}

/// <summary>
/// Swaps the portrait of a slot, fading through clear over time.
/// </summary>
public class TTSCLChangeSprite : TTStoryLine {
	private int slot;
	private Sprite sprite;
	private float time;

	public TTSCLChangeSprite(int slot, Sprite sprite, float time) {
		this.slot = slot;
		this.sprite = sprite;
		this.time = time;
	}

	public override void Play(TTStoryManager manager) {
		manager.characters[slot].ChangeSprite(sprite, time);
	}
}

/// <summary>
/// Tints a slot's portrait to a colour over time.
/// </summary>
public class TTSCLColor : TTStoryLine {
	private int slot;
	private Color color;
	private float time;

	public TTSCLColor(int slot, Color color, float time) {
		this.slot = slot;
		this.color = color;
		this.time = time;
	}

	public override void Play(TTStoryManager manager) {
		manager.characters[slot].Fade(color, time);
	}
}

/// <summary>
/// Fades a slot's portrait to full colour at an alpha, revealing a silhouette.
/// </summary>
public class TTSCLFade : TTSCLColor {
	public TTSCLFade(int slot, float alpha, float time) : base(slot, new Color(1, 1, 1, alpha), time) {
	}
}

/// <summary>
/// The slot speaks the text of a localizable key in the bubble.
/// </summary>
public class TTSCLSpeak : TTStoryLine {
	private int slot;
	private string textId;

	public TTSCLSpeak(int slot, string textId) {
		this.slot = slot;
		this.textId = textId;
	}

	public override void Play(TTStoryManager manager) {
		manager.characters[slot].Speak(textId);
	}
}

/// <summary>
/// Plays a clip and finishes at once, so it plays alongside the next line.
/// </summary>
public class TTSLSound : TTStoryLine {
	private AudioClip clip;
	private float volume;

	public TTSLSound(AudioClip clip, float volume) {
		this.clip = clip;
		this.volume = volume;
	}

	public override void Play(TTStoryManager manager) {
		manager.audioSource.PlayOneShot(clip, volume);
		manager.DidFinishedLine();
	}
}

/// <summary>
/// Finishes after a number of seconds.
/// </summary>
public class TTSLWait : TTStoryLine {
	private float seconds;

	public TTSLWait(float seconds) {
		this.seconds = seconds;
	}

	public override void Play(TTStoryManager manager) {
		manager.Invoke("DidFinishedLine", seconds);
	}
}

/// <summary>
/// Switches a slot off.
/// </summary>
public class TTSCLDisable : TTStoryLine {
	private int slot;

	public TTSCLDisable(int slot) {
		this.slot = slot;
	}

	public override void Play(TTStoryManager manager) {
		manager.characters[slot].gameObject.SetActive(false);
		manager.DidFinishedLine();
	}
}
