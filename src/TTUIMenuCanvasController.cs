using UnityEngine;

/// <summary>
/// The menu canvas that popups such as the pause message are put into.
/// </summary>
public class TTUIMenuCanvasController : MonoBehaviour {
}
