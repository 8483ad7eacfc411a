/*
 * Checks the dragged camera and the player-following camera against scene sprites that they must
 * stay inside, with positions compared to three decimals. It also checks that a timed move eases
 * toward its target and blocks other moves and drags until it ends. A scene smaller than the view
 * pins the camera to the scene centre.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class CameraTests : GameTest {
	// A w x h scene; the 16:9 view of height 10 reaches 8.89 and 5 from its centre.
	private static SpriteRenderer Scene (Vector3 centre, int w, int h) {
		var scene = Make("Scene", centre, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		scene.sprite = Sprite.Create(new Texture2D(w, h), new Rect(0, 0, w, h), Vector2.zero, 1);
		return scene;
	}

	private static T Cam<T> () where T : Component {
		return Make("Camera", new Vector3(0, 0, -10), typeof(Camera), typeof(T)).GetComponent<T>();
	}

	private static void At (Component c, float x, float y, float z) {
		Assert.Equal(x, c.transform.position.x, 3);
		Assert.Equal(y, c.transform.position.y, 3);
		Assert.Equal(z, c.transform.position.z, 3);
	}

	private static void Drag (ALRIVIKCamera cam, float x, float y) {
		// Only the delta of the pointer event is filled in; DragEvent is called directly, with no
		// input system.
		cam.DragEvent(new PointerEventData { delta = new Vector2(x, y) });
	}

	[Fact]
	public void DraggingMovesTheViewAgainstTheFingerWithinTheScene () {
		var cam = Cam<ALRIVIKCamera>();
		cam.sceneSprite = Scene(Vector3.zero, 40, 20);
		Engine.Step();
		// A drag of (64, -32) moves the view by (-2, 1), against the finger at 32 pixels per unit.
		Drag(cam, 64, -32);
		Engine.Step();
		At(cam, -2, 1, -10);
		// A drag of -1000 would move 31.25 units each way. Clamping stops x at 20 − 80/9 = 100/9
		// and y at 10 − 5 = 5.
		Drag(cam, -1000, -1000);
		Engine.Step();
		At(cam, 100 / 9f, 5, -10);
		// The 4 by 4 scene is smaller than the view, so after one step the camera sits on its
		// centre (3, 1).
		cam.sceneSprite = Scene(new Vector3(3, 1), 4, 4);
		Engine.Step();
		At(cam, 3, 1, -10);
	}

	[Fact]
	public void ATimedMoveIgnoresNewRequestsUntilItEnds () {
		var cam = Cam<ALRIVIKCamera>();
		Engine.Step();
		cam.GoToPositionWithTime(new Vector3(8, 0, -10), 1);
		// While the first move runs, this zero-time request and the drag below change nothing.
		cam.GoToPositionWithTime(new Vector3(-8, 0, -10), 0);
		Drag(cam, 320, 0);
		At(cam, 0, 0, -10);
		Engine.Step(30);
		// Halfway through the time, (1/2)^1.5 of the way.
		At(cam, 8 * 0.35355f, 0, -10);
		// Sixty-one steps in all, one more than the 60 frames of a second, leave the camera
		// exactly on the target.
		Engine.Step(31);
		At(cam, 8, 0, -10);
		// With the move over, a zero-time request jumps at once, without a step.
		cam.GoToPositionWithTime(new Vector3(-8, 4, -10), 0);
		At(cam, -8, 4, -10);
	}

	[Fact]
	public void TheFollowCameraTrailsThePlayerWithinTheScene () {
		var player = Player(new Vector3(4, 2));
		var cam = Cam<TabascoThiefFollowPlayer>();
		cam.sceneSprite = Scene(Vector3.zero, 40, 20);
		// The x gap to the player's 4 is halved each step, giving 2 then 3.
		cam.smoothX = 0.5f;
		cam.smoothY = 0.2f;
		cam.displacement = new Vector3(0, -2);
		var small = Cam<TabascoThiefFollowPlayer>();
		small.sceneSprite = Scene(new Vector3(3, 1), 4, 4);
		Engine.Step();
		// Depth becomes -1 after the first step, not the -10 the camera was made with.
		At(cam, 2, 3.2f, -1);
		At(small, 3, 1, -1);
		Engine.Step();
		At(cam, 3, 3.84f, -1);
		player.transform.position = new Vector3(100, -100);
		Engine.Step();
		// A player far outside puts the follow camera on the same scene edge as dragging, (100/9,
		// -5).
		At(cam, 100 / 9f, -5, -1);
	}
}
