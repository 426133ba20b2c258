/*
 * Exercises fade, tween and tutorial-animation components by adding them to scene objects and
 * advancing a simulated clock, with Host.Run for seconds and Host.Frame for single frames. The
 * tests then assert on colors, positions, scales, pixel insets and the loaded scene at chosen
 * moments. All three classes derive from SceneTest and use its Add, AssertSteps and Until helpers.
 * Each AssertSteps tuple holds a value getter, an expected value and a time. Runs add up, so each
 * one starts where the previous one ended.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FadeTests : SceneTest {
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void SplashFadesInWaitsFadesOutThenLoadsItsSceneWhenSet(bool loadSceneAfter) {
		// The list is reset so that "main" follows "splash". Cumulative times: half faded in at
		// 0.5, white at 1.5, half faded out at 4.5, clear at 5.1, and at 5.2 the image is gone
		// only when loadSceneAfter is set.
		Host.sceneNames.Clear();
		Host.sceneNames.AddRange(new[] { "splash", "main" });
		Image image = Add<Image>("splash");
		image.gameObject.AddComponent<FadeObjectInOut>().loadSceneAfter = loadSceneAfter;
		Host.Run(0.5f);
		Assert.InRange(image.color.a, 0.4f, 0.6f);
		Host.Run(1);
		Assert.Equal(Color.white, image.color);
		Host.Run(3);
		Assert.InRange(image.color.a, 0.4f, 0.6f);
		Host.Run(0.6f);
		Assert.Equal(Color.clear, image.color);
		Host.Run(0.1f);
		// Destroyed Unity objects compare equal to null, so this checks whether a scene load
		// removed the image.
		Assert.Equal(loadSceneAfter, image == null);
		if (loadSceneAfter) Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void TextFadesInToGrayAndOutAgain() {
		Text text = Add<Text>("title");
		text.gameObject.AddComponent<FadeTextInOut>();
		Host.Run(1.5f);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), text.color);
		// At 4 seconds the text still holds gray; by 5.5 it has faded fully to clear.
		Host.Run(2.5f);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), text.color);
		Host.Run(1.5f);
		Assert.Equal(Color.clear, text.color);
	}

	[Fact]
	public void OverlayClearsAsTheSceneStartsAndEndSceneFadesToBlackThenLoadsLevelZero() {
		Screen.width = 1280;
		Screen.height = 720;
		// Starting from level 1 makes the later return to level 0 observable.
		Application.LoadLevel(1);
		GUITexture overlay = Add<GUITexture>("fadeScene");
		overlay.color = Color.black;
		Fade fade = Add<Fade>("fader");
		Host.Frame();
		Assert.Equal(new Rect(0, 0, 1280, 720), overlay.pixelInset);
		// After one frame the overlay is full screen and its black alpha has dropped to 0.97,
		// compared to three decimals.
		Assert.Equal(0.97f, overlay.color.a, 3);
		Until(() => !overlay.enabled, 5);
		Assert.Equal(Color.clear, overlay.color);
		int frames = 0;
		// EndScene is called every frame and the overlay must stay enabled until the load destroys
		// it. The 500-frame cap makes a stalled fade fail the range check instead of looping
		// forever.
		for (; overlay != null && frames < 500; frames++) {
			fade.EndScene();
			Assert.True(overlay == null || overlay.enabled);
			Host.Frame();
		}
		Assert.InRange(frames, 95, 100);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AspectRatioScaleScalesThePixelInsetToTheScreen() {
		Screen.width = 1024;
		Screen.height = 768;
		GUITexture texture = Add<GUITexture>("logo");
		texture.pixelInset = new Rect(10, 20, 100, 50);
		texture.gameObject.AddComponent<GUIAspectRatioScale>();
		Host.Frame();
		// On a 1024x768 screen each inset value is multiplied by 0.4, so 10 becomes 4, 20 becomes
		// 8, 100 becomes 40 and 50 becomes 20.
		Assert.Equal(new Rect(4, 8, 40, 20), texture.pixelInset);
	}
}

public class MenuTweenTests : SceneTest {
	static RectTransform Element(string name) {
		return new GameObject(name).AddComponent<RectTransform>();
	}

	static void AssertAt(Vector3 expected, Vector3 actual) {
		// Comparing ToString output matches positions only to the precision that ToString prints,
		// not exactly.
		Assert.Equal(expected.ToString(), actual.ToString());
	}

	[Fact]
	public void ScaleCenteredScalesToItsTargetAndBackWithoutEnd() {
		ScaleCentered scale = Add<ScaleCentered>("logo");
		scale.to = new Vector3(2, 2, 2);
		// The scale reaches to at 1, is back to one at 2 and reaches to again at 3, so the tween
		// keeps repeating.
		AssertSteps((() => scale.transform.localScale, scale.to, 1), (() => scale.transform.localScale, new Vector3(1, 1, 1), 2),
			(() => scale.transform.localScale, scale.to, 3));
	}

	[Fact]
	public void ScaleUIComponentPulsesBetweenItsScaleAndTheFactor() {
		ScaleUIComponent pulse = Add<ScaleUIComponent>("pulse");
		pulse.element = Element("play");
		AssertSteps((() => pulse.element.localScale, new Vector3(1.1f, 1.1f, 1.1f), 1), (() => pulse.element.localScale, new Vector3(1, 1, 1), 2));
	}

	[Fact]
	public void SlideObjectInMovesOnce() {
		// With the extra arguments 0 and 8, y is between 2.5 and 4 after half a second and has
		// settled on to by 2.5 seconds.
		SlideObjectIn slide = Add<SlideObjectIn>("title", 0, 8);
		slide.to = new Vector3(0, 2, 0);
		Host.Run(0.5f);
		Assert.InRange(slide.transform.position.y, 2.5f, 4);
		Host.Run(2);
		AssertAt(slide.to, slide.transform.position);
	}

	[Fact]
	public void ToggleSlideUIMovesToAndBackOnEachCall() {
		ToggleSlideUI toggle = Add<ToggleSlideUI>("toggle");
		toggle.from = new Vector3(-5, 0, 0);
		toggle.to = new Vector3(1, 2, 0);
		toggle.element = Element("panel");
		toggle.thisObj = new GameObject("board");
		// One frame passes so the component starts before the slide methods are called.
		Host.Frame();
		toggle.SlideUI();
		toggle.SlideObject();
		Host.Run(1.1f);
		AssertAt(toggle.to, toggle.element.position);
		AssertAt(toggle.to, toggle.thisObj.transform.position);
		toggle.SlideUI();
		Host.Run(1.1f);
		AssertAt(toggle.from, toggle.element.position);
		AssertAt(toggle.to, toggle.thisObj.transform.position);
		// Each method flips only its own target, so the board returns to from while the element
		// goes back out to to.
		toggle.SlideObject();
		toggle.SlideUI();
		Host.Run(1.1f);
		AssertAt(toggle.from, toggle.thisObj.transform.position);
		AssertAt(toggle.to, toggle.element.position);
	}
}

public class TutorialTests : SceneTest {
	[Fact]
	public void JumpTutorialLoopsFingerUpJumpDownFingerDown() {
		ControlsSim_Jump body = Add<ControlsSim_Jump>("body", -0.32f, -2.44f);
		body.finger1 = new GameObject("finger");
		Transform finger = body.finger1.transform;
		Vector3 fingerUp = new Vector3(0.89f, -2.59f, -5), fingerDown = new Vector3(0.89f, -3.84f, -5);
		// Cumulative times: finger up at 1, body raised at 1.6, body back at its start at 2.3,
		// finger down at 3.3 and up again at 4.3, which shows the loop restarting.
		AssertSteps((() => finger.position, fingerUp, 1), (() => body.transform.position, new Vector3(-0.32f, -0.33f, -5), 1.6f),
			(() => body.transform.position, new Vector3(-0.32f, -2.44f, -5), 2.3f), (() => finger.position, fingerDown, 3.3f), (() => finger.position, fingerUp, 4.3f));
	}

	[Fact]
	public void MoveTutorialLoopsFingerUpRightFingerDownLeft() {
		ControlsSim_Move body = Add<ControlsSim_Move>("body", -2.3f, -2.44f);
		body.finger1 = new GameObject("finger");
		Transform finger = body.finger1.transform;
		Vector3 fingerUp = new Vector3(-3.3f, -2.59f, -5), fingerDown = new Vector3(-3.3f, -3.84f, -5);
		// The body moves 0.75 right by 2 and is back at its start by 3.5.
		AssertSteps((() => finger.position, fingerUp, 1), (() => body.transform.position, new Vector3(-1.55f, -2.44f, -5), 2), (() => finger.position, fingerDown, 3),
			(() => body.transform.position, new Vector3(-2.3f, -2.44f, -5), 3.5f), (() => finger.position, fingerUp, 4.5f));
	}

	[Fact]
	public void ToggleRendererHidesAtOnceAndShowsOneSecondLater() {
		ToggleRenderer toggle = Add<ToggleRenderer>("toggle");
		toggle.finger1 = Add<Renderer>("finger1").gameObject;
		toggle.finger2 = Add<Renderer>("finger2").gameObject;
		toggle.chick1 = Add<Renderer>("chick1").gameObject;
		toggle.chick2 = Add<Renderer>("chick2").gameObject;
		Add<Renderer>("wing").transform.parent = toggle.chick2.transform;
		// The renderers are collected after the wing is parented under chick2, so the checks cover
		// that child too.
		Renderer[] all = Object.FindObjectsOfType<Renderer>();
		Host.Frame();
		toggle.ToggleObjRenderer();
		Assert.All(all, r => Assert.False(r.enabled));
		// A second call right after hiding does not show them at once; they stay off until between
		// 0.9 and 1.1 seconds.
		toggle.ToggleObjRenderer();
		Host.Run(0.9f);
		Assert.All(all, r => Assert.False(r.enabled));
		Host.Run(0.2f);
		Assert.All(all, r => Assert.True(r.enabled));
	}
}
