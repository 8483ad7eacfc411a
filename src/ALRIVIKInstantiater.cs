/*
 * Wraps Unity's Instantiate and Destroy as public instance methods taking a GameObject.
 */
using UnityEngine;

public class ALRIVIKInstantiater : MonoBehaviour {
	public void InstantiateObject(GameObject prefab){
		Instantiate (prefab);
	}

	public void DestroyObject(GameObject obj){
		Destroy (obj);
	}
}
