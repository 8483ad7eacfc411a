using UnityEngine;

/// <summary>
/// On-screen control of the player; presses reach the player only while it can be moved.
/// </summary>
public class TabascoThiefPlayerControllerButton : ALRIVIKFlatButton {
	protected TabascoThiefPlayerController player;

	protected override void InitButton () {
		player = FindObjectOfType<TabascoThiefPlayerController>();
	}

	protected override void ButtonDown () {
		if (player.playerCanBeMoved) {
			PlayerButtonDown();
		}
	}

	protected virtual void PlayerButtonDown () {
	}
}
