/// <summary>
/// Callback contract for a fade reporting when fading in and out finish.
/// </summary>
public interface ALRIVIKFadeCanvasDelegate {
	void DidFadeIn();
	void DidFadeOut();
}
