/*
 * Keeps an orthographic camera inside a scene sprite's bounds while letting the player drag it or
 * send it to a point. Each frame Update recomputes the limits from the bounds, orthographic size
 * and aspect, then clamps the position, so drags and scripted moves are both clipped. cameraMoving
 * blocks drags and new moves until the move coroutine ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class ALRIVIKCamera : MonoBehaviour{
	public SpriteRenderer sceneSprite;
	private Camera playerCamera;
	private float cameraMinY, cameraMaxY;
	private float cameraMinX, cameraMaxX;
	private bool cameraMoving;

	private void Awake(){
		playerCamera = GetComponent<Camera> ();
	}

	private void Update(){
		RecalculateCameraLimits ();

		Vector3 clampedPosition = transform.position;

		if (sceneSprite != null) {
			clampedPosition.y = Mathf.Clamp (clampedPosition.y, cameraMinY, cameraMaxY);
			clampedPosition.x = Mathf.Clamp (clampedPosition.x, cameraMinX, cameraMaxX);
		}

		transform.position = clampedPosition;
	}

	public void DragEvent(BaseEventData data){
		if (cameraMoving)
			return;
		
		PointerEventData eventData = (PointerEventData)data;
		// Delta is in screen pixels; dividing by -32 moves the camera opposite the drag, so 64 px
		// right shifts it 2 units left.
		playerCamera.transform.Translate((Vector3)eventData.delta / -32f);
	}

	public void GoToPositionWithTime(Vector3 pos, float time){
		if (cameraMoving)
			return;

		if (time == 0) {
			transform.position = pos;
			return;
		}

		cameraMoving = true;
		StartCoroutine (MoveToPositionWithTime (pos, time));
	}

	private void RecalculateCameraLimits(){
		if (sceneSprite == null)
			return;

		cameraMinY = sceneSprite.bounds.min.y + playerCamera.orthographicSize;
		cameraMaxY = sceneSprite.bounds.max.y - playerCamera.orthographicSize;
		cameraMinX = sceneSprite.bounds.min.x + playerCamera.orthographicSize * playerCamera.aspect;
		cameraMaxX = sceneSprite.bounds.max.x - playerCamera.orthographicSize * playerCamera.aspect;

		// When the sprite is narrower than the view, min exceeds max; both collapse to the
		// sprite's centre so that axis stays centred.
		if (cameraMinX > cameraMaxX) {
			cameraMinX = cameraMaxX = (sceneSprite.bounds.min.x + sceneSprite.bounds.max.x) / 2.0f ;
		}
		if (cameraMinY > cameraMaxY) {
			cameraMinY = cameraMaxY = (sceneSprite.bounds.min.y + sceneSprite.bounds.max.y) / 2.0f;
		}
	}

	private IEnumerator MoveToPositionWithTime(Vector3 pos, float time){
		float elapsedTime = 0;
		Vector3 startingPos = transform.position;
		while (elapsedTime < time) {
			// With exponent 1.5, halfway through the time covers about 0.35 of the distance.
			float progress = Mathf.Pow(elapsedTime/time, 1.5f);
			transform.position = Vector3.Lerp(startingPos, pos, progress);
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		transform.position = pos;
		cameraMoving = false;
	}
}
