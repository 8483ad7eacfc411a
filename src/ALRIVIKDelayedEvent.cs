/*
 * Invokes the assigned UnityEvent once, delay seconds after Start.
 */
using UnityEngine;
using UnityEngine.Events;

public class ALRIVIKDelayedEvent : MonoBehaviour {
	public UnityEvent system;
	public float delay;

	// Use this for initialization
	void Start () {
		Invoke ("ProcessEvents", delay);
	}

	#region Methods
	void ProcessEvents(){
		system.Invoke ();
	}
	#endregion


}
