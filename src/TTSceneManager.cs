/*
 * Sets the frame rate to 60 and loads scenes by name through ALRIVIKSceneManager, using the
 * inspector's fade-out, fade-in and delay times for the transition.
 */
using UnityEngine;

public class TTSceneManager : MonoBehaviour {

	//Dependecies
    public float fadeOutTime = 2.0f;
    public float fadeInTime = 2.5f;
    public float delayTime = 2.5f;

    //Methods
    void Awake() {
            Application.targetFrameRate = 60;
    }

    public void ChangeScene(string sceneName) {
        ALRIVIKSceneManager.LoadLevel(sceneName, new ALRIVIKSceneTransition(fadeOutTime, fadeInTime, delayTime));
    }
}
