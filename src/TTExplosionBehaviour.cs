/*
 * An explosion object that can forward its trigger contacts to a collision adapter. With collision
 * disabled it removes its collider at Start. With collision enabled it registers as the delegate
 * of an ALRIVIKRemoveOnFinishAnimation component and drops its collider once the reported
 * animation value passes normalizedTimeEnd, which ends further hits.
 */
using UnityEngine;

public class TTExplosionBehaviour : TTStopableCharacterBehaviour, ALRIVIKRemoveOnFinishAnimationDelegate
{
	public float normalizedTimeEnd;
	public bool enableCollision;
	public TTCollisionAdapter adapter;

	// Use this for initialization
	void Start () 
	{
		if(!enableCollision)
		{
			Destroy(characterCollider); 
		}
		else
		{
			ALRIVIKRemoveOnFinishAnimation removeOnFinish = GetComponent<ALRIVIKRemoveOnFinishAnimation>();
			if(removeOnFinish)
			{
				removeOnFinish.animationDelegate = this;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D target)
	{
		// Both a set adapter and enableCollision are needed; the adapter is assigned from outside
		// after instantiation, for example by TTCollisionPlayerExplosion.
		if(adapter != null && enableCollision)
		{
			adapter.OnTrigger2D(gameObject, target.gameObject);
		}
	}

	public void  AnimationUpdated(float f, GameObject obj)
	{
		// Once f exceeds normalizedTimeEnd the collider is destroyed, so only the part of the
		// animation before that point can hit.
		if(f > normalizedTimeEnd)
		{
			Destroy(characterCollider);
		}
	}
}
