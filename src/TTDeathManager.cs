/*
 * Moves the player to a target position in three timed phases: the sprite flickers out, the
 * transform slides to the target, then the sprite flickers back in. The three coroutines run in
 * parallel. The TTLevelManager on the same GameObject is told once the move ends.
 */
using UnityEngine;
using System.Collections;

public class TTDeathManager : MonoBehaviour {

	private TTLevelManager manager;

	#region Initialization

	private void Awake () {
		manager = GetComponent<TTLevelManager>();
	}

	#endregion

	public void movePlayerToPosition(TabascoThiefPlayerController player, Vector2 pos, float time){
		// El movimiento se divide en, esperar a que el jugador desaparezca, moverlo y hacerlo reaparecer
		float prefixOffset = time * .3f;
		float seconds = time * .5f;
		float sufixOffset = time * .2f;

		StartCoroutine(DisplacePlayer(prefixOffset, seconds, sufixOffset, pos, player.transform));
		StartCoroutine(Flickr(player.characterSpriteRenderer, 0, prefixOffset, false));
		// The reappear flicker starts when sliding ends and lasts twice the suffix. For time 2 it
		// spans 1.6 to 2.4 s, past the snap at 2.0 s.
		StartCoroutine(Flickr(player.characterSpriteRenderer, prefixOffset + seconds, sufixOffset * 2, true));
	}

	private IEnumerator DisplacePlayer (float prefixOffset, float seconds, float sufixOffset, Vector2 pos, Transform pTrans) {
		yield return new WaitForSeconds(prefixOffset);
		float elapsedTime = 0.0f;
		Vector2 startingPos = pTrans.position;
		while (elapsedTime < seconds) {
			pTrans.position = Vector3.Lerp(startingPos, pos, (elapsedTime / seconds));
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(sufixOffset);
		// The lerp loop stops with a fraction below 1, so the exact target is set here before the
		// manager is told of the respawn.
		pTrans.position = pos;
		manager.PlayerRespawned();
	}

	private IEnumerator Flickr(SpriteRenderer sprite, float delay, float seconds, bool finalValue) {
		float flickrSpeed = .1f;
		float elapsedTime = 0.0f;
		yield return new WaitForSeconds(delay);
		while (elapsedTime < seconds) {
			elapsedTime += flickrSpeed;
			sprite.enabled = !sprite.enabled;
			yield return new WaitForSeconds(flickrSpeed);
		}
		sprite.enabled = finalValue;
	}
}
