/*
 * Opens the given URL through Application.OpenURL.
 */
using UnityEngine;

public class ALRIVIKWebLoader : MonoBehaviour {
	public void LoadWeb(string url) {
		Application.OpenURL(url);
	}
}
