/*
 * Links a story canvas to its child TTStoryManager and characters, then destroys the canvas and
 * reports its identifier when DidFinishedStory is called.
 */
using UnityEngine;
using UnityEngine.Events;

public class TTIndividualStoryCanvas : MonoBehaviour, TTStoryManagerDelegate {


    private TTStoryManager manager;
	public UnityAction<TTStorieIdentifier> onCompleteAction;
	public TTStorieIdentifier identifier;

    void Awake()
    {
        manager = this.GetComponentInChildren<TTStoryManager>();
        manager.identifier = identifier;
        manager.storyDelegate = this;

        TTStoryCharacter[] characters = this.GetComponentsInChildren<TTStoryCharacter>();
        foreach (TTStoryCharacter character in characters)
        {
            character.manager = manager;
        }
    }

	public void DidFinishedStory()
	{
        // Destroy takes effect at the end of the frame, so the callback below still runs and can
        // read identifier.
        GameObject.Destroy(this.gameObject);
		if (this.onCompleteAction != null){
			this.onCompleteAction.Invoke(this.identifier);
		}
	}

	public void DidFinishedLine(TTStoryLine line)
	{
	}
}
