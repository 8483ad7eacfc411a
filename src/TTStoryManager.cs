using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Plays one story's lines in order on the canvas's portrait slots; a tap moves on after a line
/// has been typed out.
/// </summary>
public class TTStoryManager : MonoBehaviour, IPointerClickHandler {
	/// <summary>
	/// Portrait slots; a line's slot number is the index here.
	/// </summary>
	public TTStoryCharacter[] characters;
	public TTStorieIdentifier identifier;
	public TTStoryManagerDelegate storyDelegate;

	private TTStoryLine[] lines;
	private int currentLine = -1;
	private bool waitingForTap;

	void Start () {
		lines = TTStoriesStore.shared.stories[identifier];
		PlayNextLine();
	}

	public void DidFinishedLine () {
		if (storyDelegate != null) {
			storyDelegate.DidFinishedLine(lines[currentLine]);
		}
		PlayNextLine();
	}

	/// <summary>
	/// The bubble has typed its text out; the line ends with the reader's next tap.
	/// </summary>
	public void DidFinishedSpeak () {
		waitingForTap = true;
	}

	public void OnPointerClick (PointerEventData eventData) {
		if (!waitingForTap) {
			return;
		}
		waitingForTap = false;
		bubble.Quiet();
		DidFinishedLine();
	}

	private void PlayNextLine () {
		currentLine++;
		if (currentLine < lines.Length) {
			lines[currentLine].Play(this);
		} else if (storyDelegate != null) {
			storyDelegate.DidFinishedStory();
		}
	}

	#region Properties
	private TTStoryBubble _bubble;
	protected TTStoryBubble bubble {
		get {
			if (!_bubble) {
				_bubble = GetComponentInChildren<TTStoryBubble>();
			}
			return _bubble;
		}
	}

	private AudioSource _audioSource;
	public AudioSource audioSource {
		get {
			if (!_audioSource) {
				_audioSource = GetComponent<AudioSource>();
			}
			return _audioSource;
		}
	}
	#endregion
}
