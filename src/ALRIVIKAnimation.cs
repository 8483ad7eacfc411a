/*
 * Coroutine helpers, reached through one shared instance, that flicker a sprite or move, rotate
 * and fade objects over a given time; callers run the returned enumerators with StartCoroutine on
 * a MonoBehaviour. Each tween passes elapsed/seconds through easeOutCurve, advances by
 * Time.deltaTime once per frame, then snaps to the exact end value after the loop. The overloads
 * taking a delegate call AnimationFinished with their tag at the end, so that delegate must be
 * non-null. The overloads without a tag pass 0.
 */
using UnityEngine;
using System.Collections;

public interface ALRIVIKAnimationDelegate {
	void AnimationFinished(uint animationType);
}

public class ALRIVIKAnimation {

	public static ALRIVIKAnimation sharedAnimationManager = new ALRIVIKAnimation();

	private ALRIVIKAnimation(){ }

	/// <summary>
	/// Time advances by the fixed 0.1 step, not by real frame time, so seconds = 1 gives about ten
	/// toggles; the sprite is forced visible at the end whatever parity it stopped on.
	/// </summary>
	public IEnumerator FlickerSprite(SpriteRenderer sprite, float seconds){
		float elapsedTime = 0; 
		while (elapsedTime < seconds) {
			float flickrSpeed = 0.1F;
			elapsedTime += flickrSpeed;
			sprite.enabled = !sprite.enabled;
			yield return new WaitForSeconds (flickrSpeed);
		}
		sprite.enabled = true;
	}

	public IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds, ALRIVIKAnimationDelegate animationDelegate){
		return MoveOverSeconds (objectToMove, end, seconds, 0, animationDelegate);
	}

	public IEnumerator MoveOverSeconds(GameObject objectToMove, Vector3 end, float seconds, uint tag, ALRIVIKAnimationDelegate animationDelegate){

		float elapsedTime = 0;
		Vector3 startingPos = objectToMove.transform.position;

		while (elapsedTime < seconds) {
			// If seconds is zero or negative the loop never runs, so there is no division and the
			// object jumps straight to end.
			float progress = easeOutCurve(elapsedTime/seconds);
			objectToMove.transform.position = Vector3.Lerp(startingPos, end, progress);
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		objectToMove.transform.position = end;
		animationDelegate.AnimationFinished (tag);
	}

	public IEnumerator MoveLocalPositionSeconds(Transform transform, Vector3 end, float seconds){
		float elapsedTime = 0;
		Vector3 startingPos = transform.localPosition;

		while (elapsedTime < seconds) {
			float progress = easeOutCurve(elapsedTime/seconds);
			transform.localPosition = Vector3.Lerp(startingPos, end, progress);
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		transform.localPosition = end;
	}

	public IEnumerator RotateOverSeconds(GameObject objectRotate, float angle, float seconds, uint tag, ALRIVIKAnimationDelegate animationDelegate){
		float elapsedTime = 0;
		Quaternion initialAngle = objectRotate.transform.rotation;
		// The angle is relative: a z of 30 with angle 90 ends at 120. Only z is kept, so any x or
		// y rotation is replaced with 0.
		Quaternion finalAngle = Quaternion.Euler (new Vector3(0, 0, initialAngle.eulerAngles.z + angle));
		
		while (elapsedTime < seconds) {
			float progress = easeOutCurve(elapsedTime/seconds);
			objectRotate.transform.rotation = Quaternion.Euler (new Vector3(0, 0, initialAngle.eulerAngles.z + angle*progress));
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		objectRotate.transform.rotation = finalAngle;
		animationDelegate.AnimationFinished (tag);
	}

	public IEnumerator FadeOverSeconds(SpriteRenderer spriteRenderer, float end, float seconds, ALRIVIKAnimationDelegate animationDelegate){
		return FadeOverSeconds (spriteRenderer, end, seconds, 0, animationDelegate);
	}

	public IEnumerator FadeOverSeconds(SpriteRenderer spriteRenderer, float end, float seconds, uint tag, ALRIVIKAnimationDelegate animationDelegate){
		float elapsedTime = 0;
		float startingAlpha = spriteRenderer.color.a;
		Color initialColor = spriteRenderer.color;

		while (elapsedTime <seconds) {
			float progress = easeOutCurve(elapsedTime/seconds);
			// Blends linearly between the starting alpha and end by progress, e.g. from 1 to 0 at
			// progress 0.5 gives 0.5.
			initialColor.a = progress*end + startingAlpha*(1 - progress);
			spriteRenderer.color = initialColor;
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		initialColor.a = end;
		spriteRenderer.color = initialColor;
		animationDelegate.AnimationFinished (tag);
	}

	public IEnumerator FadeImageOverSeconds(UnityEngine.UI.Image image, float seconds){
		float elapsedTime = 0;
		float startingAlpha = image.color.a;
		Color initialColor = image.color;

		while (elapsedTime <seconds) {
			float progress = easeOutCurve(elapsedTime/seconds);
			// Always fades toward 0 from the current alpha; this variant reports to no delegate.
			initialColor.a = startingAlpha*(1 - progress);
			image.color = initialColor;
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		initialColor.a = 0;
		image.color = initialColor;
	}

	/// <summary>
	/// Maps 0 to 1 onto an S-shaped curve t²/(2t²−2t+1): 0.25 gives 0.1, 0.5 gives 0.5, 0.75 gives
	/// 0.9, and 1 gives 1.
	/// </summary>
	private float easeOutCurve(float time){
		float timeSquared = time*time;
		return (timeSquared)/(2*(timeSquared - time) + 1);
	}
}
