/*
 * Hitbox that forwards each trigger contact to its collision adapter, if set, with itself as
 * sender.
 */
using UnityEngine;

public class TTPhysicalHitBehaviour : TTStopableCharacterBehaviour
{
	public TTCollisionAdapter adapter;
	public float damage = 20.0f;

	void OnTriggerEnter2D(Collider2D target)
	{
		if(adapter != null)
		{
			adapter.OnTrigger2D(gameObject, target.gameObject);
		}
	}
}
