/// <summary>
/// Callbacks for finishing a whole story or one TTStoryLine.
/// </summary>
public interface TTStoryManagerDelegate {
	void DidFinishedStory();
	void DidFinishedLine(TTStoryLine line);
}
