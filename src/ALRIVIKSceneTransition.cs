/*
 * Draws a full-screen box with a 1x1 texture whose alpha rises from 0 to 1 over the fade-out and
 * falls back over the fade-in. It advances one step per UpdateTransition call after an optional
 * delay, and tells the delegate when each fade completes.
 */
using UnityEngine;

public class ALRIVIKSceneTransition
{
	public ALRIVIKSceneTransitionDelegate transitionDelegate;
	private Color fadeColor = Color.black;
	private float fadeInTime;
	private float fadeOutTime;
	private float currentTime;
	private float delayTime;
	private bool fadeOUTComplete;
	private bool finished;
	private Texture2D tex = new Texture2D(1,1);

	public ALRIVIKSceneTransition(float fadeOutTime, float fadeInTime, float delayTime = 0){
		// Seconds become a count of calls at 60 per call-second, so 0.5 s becomes 30 steps; real
		// duration depends on how often UpdateTransition is called.
		this.fadeOutTime = fadeOutTime*60;
		this.fadeInTime = fadeInTime*60;
		this.delayTime = delayTime * 60;
	}

	public void UpdateTransition(){
		if (finished) {
			return;
		}

		if (delayTime-- > 1) {
			return;
		}

		if (!fadeOUTComplete){
			if (currentTime++ >= fadeOutTime) {
				fadeColor.a = 1;
				fadeOUTComplete = true;
				currentTime = 0;

				if (transitionDelegate != null) {
					transitionDelegate.fadeOutFinished();
				}
			}else{
				fadeColor.a = currentTime/fadeOutTime;
			}
		} else{
			if (currentTime++ >= fadeInTime) {
				fadeColor.a = 0;
				currentTime = 0;
				finished = true;
				if (transitionDelegate != null) {
					transitionDelegate.fadeInFinished();
				}
			}else{
				fadeColor.a = 1-currentTime/fadeInTime;
			}
		}

		tex.SetPixel(0, 0, fadeColor);
		tex.Apply();
		
		var backgroundRect = new Rect(0,0,Screen.width,Screen.height);
		GUI.skin.box.normal.background = tex;
		GUI.Box(backgroundRect, GUIContent.none);
	}
}
