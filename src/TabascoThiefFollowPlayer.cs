using UnityEngine;

public class TabascoThiefFollowPlayer : MonoBehaviour {

	private TabascoThiefPlayerController _player;
	protected TabascoThiefPlayerController player {
		get {
			if (!(_player)) {
				_player = FindObjectOfType<TabascoThiefPlayerController>();
			}
			return _player;
		}
	}

	// Limites de la escena, fondo, que usa la camara
	public SpriteRenderer sceneSprite;

	// Bounds de la camara
	private float cameraMinY;
	private float cameraMaxY;
	private float cameraMinX;
	private float cameraMaxX;
	private Bounds _cameraBounds;

	// Camara del jugador que se ajusta
	private Camera _playerCamera;
	protected Camera playerCamera{
		get{
			if (!(_playerCamera)) {
				_playerCamera = this.GetComponent<Camera>();
			}
			return _playerCamera;
		}
	}

	// Smoothing
	public float smoothX = 0.1f;
	public float smoothY = 0.1f;

	// Variable que alinea la camara con el player
	public Vector3 displacement = Vector3.zero;

	private void Start(){
		if (sceneSprite == null) {
			return;
		}
		// Definimos los limites de la escena para ajustar la camara
		cameraMinY = sceneSprite.bounds.min.y + playerCamera.orthographicSize;
		// The limits are computed once here, so later changes to orthographicSize or aspect are
		// not reflected.
		cameraMaxY = sceneSprite.bounds.max.y - playerCamera.orthographicSize;
		cameraMinX = sceneSprite.bounds.min.x + playerCamera.orthographicSize * playerCamera.aspect;
		cameraMaxX = sceneSprite.bounds.max.x - playerCamera.orthographicSize * playerCamera.aspect;

		// En el caso de que la camara sea mas angosta que el tamaño de la escena, reajustamos el bound a la mitad de escena
		if (cameraMinX > cameraMaxX) {
			cameraMinX = cameraMaxX = (sceneSprite.bounds.min.x + sceneSprite.bounds.max.x) / 2;
		}
		if (cameraMinY > cameraMaxY) {
			cameraMinY = cameraMaxY = (sceneSprite.bounds.min.y + sceneSprite.bounds.max.y) / 2;
		}
	}

	private void Update () {
		Vector3 newPos = player.transform.position - displacement;
		// Blends the target with the current position each frame: smooth 0.1 keeps 10% of the old
		// position, 0 snaps, and 1 never moves.
		newPos.x = newPos.x * (1 - smoothX) + (transform.position.x) * smoothX;
		newPos.y = newPos.y * (1 - smoothY) + (transform.position.y) * smoothY;
		// z is forced to -1 whatever the player's z or the displacement.
		newPos.z = -1;
		if (sceneSprite != null) {
			// Restringimos la posición de la camara a los bounds de la escena
			newPos.y = Mathf.Clamp(newPos.y, cameraMinY, cameraMaxY);
			newPos.x = Mathf.Clamp(newPos.x, cameraMinX, cameraMaxX);
		}
		transform.position = newPos;
	}
}
