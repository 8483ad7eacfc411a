/*
 * Lazily creates one persistent manager whose OnGUI advances an ALRIVIKSceneTransition on every
 * GUI call. LoadLevel stores the scene and transition and makes the manager the delegate. The
 * scene loads when the fade-out completes, and both are cleared when the fade-in ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public interface ALRIVIKSceneTransitionDelegate {
	void fadeInFinished ();
	void fadeOutFinished ();
}

public class ALRIVIKSceneManager : MonoBehaviour , ALRIVIKSceneTransitionDelegate {
	private static ALRIVIKSceneManager _instance = null;

	private static ALRIVIKSceneManager instance {
		get {
			if(_instance == null){
				_instance = new GameObject().AddComponent<ALRIVIKSceneManager>();
			}
			return _instance;
		}
	}

	private ALRIVIKSceneTransition transition;
	private string nextScene;

	void Awake(){
		DontDestroyOnLoad (this);
	}

	void OnGUI () {
		if (instance.transition != null) {
			instance.transition.UpdateTransition ();
		}
	}

	public static void LoadLevel (string aLevelName, ALRIVIKSceneTransition transition) {
		instance.nextScene = aLevelName;
		instance.transition = transition;
		// A second LoadLevel replaces any transition already in progress.
		instance.transition.transitionDelegate = instance;
	}

	#region ALRIVIKSceneTransitionDelegate implementation
	public void fadeInFinished ()
	{
		instance.transition = null;
		instance.nextScene = null;
	}

	public void fadeOutFinished ()
	{
		SceneManager.LoadScene (instance.nextScene);
	}
	#endregion
}
