/*
 * At start, logs the world width and height of the attached sprite's bounds as name:WIDTHxHEIGHT.
 * Without a SpriteRenderer it does nothing.
 */
using UnityEngine;

public class ALRIVIKMeasureTool : MonoBehaviour {
	#region Implementation
	void Start(){
		SpriteRenderer sp = GetComponent<SpriteRenderer> ();
		if (sp == null) {
			return;
		}
		float x = Mathf.Abs (sp.bounds.max.x - sp.bounds.min.x);
		float y = Mathf.Abs (sp.bounds.max.y - sp.bounds.min.y);
		print (this.name + ":" + x.ToString () + "x" + y.ToString ());
	}
	#endregion
}
