/*
 * Tests the start scene's fade and routing. A first run fades the screen to black, switches to the
 * introduction and then clears the fade. After a reset, a later run reaches the menu instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : GameTest {
	/// <summary>
	/// Reads the alpha of the first pixel of the GUI box background, or 0 when no background
	/// texture is set.
	/// </summary>
	private static float FadeAlpha { get { return GUI.skin.box.normal.background ? GUI.skin.box.normal.background.GetPixel(0, 0).a : 0; } }

	/// <summary>
	/// Registers the start scene with its controller and scene manager, and both targets as empty
	/// scenes, then loads Start and asks for the next scene.
	/// </summary>
	private static void StartScene () {
		Engine.RegisterScene("Start", () => Make("Start", Vector3.zero, typeof(TTStartSceneController), typeof(TTSceneManager)));
		Engine.RegisterScene("01-introduction", () => { });
		Engine.RegisterScene("Menu", () => { });
		SceneManager.LoadScene("Start");
		Object.FindObjectOfType<TTStartSceneController>().NextScene();
	}

	[Fact]
	public void TheFirstRunFadesIntoTheIntroductionAndLaterRunsIntoTheMenu () {
		StartScene();
		float alpha = 0;
		while (SceneManager.GetActiveScene().name == "Start") {
			Engine.Step();
			// The screen darkens step by step until the scene changes behind the black.
			Assert.True(FadeAlpha >= alpha);
			alpha = FadeAlpha;
		}
		Assert.Equal(1f, alpha);
		Assert.Equal("01-introduction", SceneManager.GetActiveScene().name);
		Engine.Step(151);
		// 151 steps into the introduction, the fade is fully cleared.
		Assert.Equal(0f, FadeAlpha);

		// Reset keeps PlayerPrefs, so the first run is remembered and this run goes to the menu
		// within 275 steps.
		Engine.Reset();
		StartScene();
		Engine.Step(150 + 125);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
	}
}
