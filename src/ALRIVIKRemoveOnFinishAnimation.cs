/*
 * Each frame reads the Animator's base-layer normalized time, fires onFinishEvents once at
 * normalizedEventFinishTime, reports progress to an optional delegate, and destroys its GameObject
 * once time reaches 1.
 */
using UnityEngine;
using UnityEngine.Events;

public interface ALRIVIKRemoveOnFinishAnimationDelegate{
	void AnimationUpdated(float f, GameObject obj);
}

public class ALRIVIKRemoveOnFinishAnimation : MonoBehaviour {
	public float normalizedEventFinishTime = 1;
	public UnityEvent onFinishEvents;
	public ALRIVIKRemoveOnFinishAnimationDelegate animationDelegate;

	private bool eventsFired;
	private Animator _animator;

	protected Animator animator{
		get{
			if (!_animator) {
				_animator = GetComponent <Animator>();
			}
			return _animator;
		}
	}
		
	// Update is called once per frame
	void Update () {
		float aniProgress = animator.GetCurrentAnimatorStateInfo (0).normalizedTime;

		// With a threshold of 0.5 the events fire once at mid-animation, and the flag stops
		// repeats on later frames.
		if (!eventsFired && aniProgress >= normalizedEventFinishTime) {
			eventsFired = true;
			onFinishEvents.Invoke ();
		}

		if (aniProgress >= 1) {
			// Destroy takes effect at the end of the frame, so the delegate below still receives a
			// live gameObject.
			Destroy(gameObject);
			if (animationDelegate != null) {
				animationDelegate.AnimationUpdated(1, gameObject);
			}
		} else {
			if (animationDelegate != null) {
				animationDelegate.AnimationUpdated(animator.GetCurrentAnimatorStateInfo(0).normalizedTime, gameObject);
			}
		}
	}
}
