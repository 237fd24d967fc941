/*
 * Checks the credits and end screens, the music player that persists across scene loads, and
 * several animated menu effects. Each test builds its GameObjects by hand through World's helpers,
 * advances Engine frames, and then reads back opened URLs, loaded scene names, played clips, mute
 * state and transforms. MusicTests registers three scenes and loads them in order, so the player
 * taken after the first load can be compared by identity after the later ones. The effect tests
 * only check that something moved or changed after a fixed number of frames, not exact curves,
 * except where a position is derived from the camera's size.
 */
using UnityEngine;
using Xunit;

public class CreditsAndEndTests : World
{
	[Fact]
	public void CreditsLinksOpenTheSetAddressesAndTheEndImageSlidesIn ()
	{
		// The credits HUD comes from CreditsTests' builder; the end image and its back button are
		// added beside it in the same scene.
		CreditsHud credits = CreditsTests.Credits (false);
		EndGameCamera end = new GameObject ("end").AddComponent<EndGameCamera> ();
		end.introImage = Button ("end", 0.6f, 0.3f);
		end.backButtonImage = Button ("endBack", 0.9f, 0.9f);
		// One frame lets both components run once before the taps.
		Engine.Frame ();
		Tap (credits.rateGUIText.guiText);
		Tap (credits.moreGUIText.guiText);
		Tap (credits.aobGUIText.guiText);
		// The three credit links open their addresses in tap order.
		Assert.Equal (new[] { "market://details?id=example.game", "market://search?q=example", "http://localhost/studio" }, Engine.openedUrls);
		// After 300 frames the end image, placed at x 0.6, has slid left past 0.45.
		Engine.Frames (300);
		Assert.True (end.introImage.transform.position.x < 0.45f);
		// The credits back button leads to levelselection, just as the end screen's own back
		// button does in the next test.
		Tap (credits.backButtonImage);
		Assert.Equal ("levelselection", Application.loadedLevelName);
	}

	[Fact]
	public void TheEndScreensBackButtonLoadsLevelSelection ()
	{
		GameControl ();
		MainCamera ();
		EndGameCamera end = new GameObject ("end").AddComponent<EndGameCamera> ();
		end.introImage = Button ("end", 0.6f, 0.3f);
		end.backButtonImage = Button ("back", 0.9f, 0.9f);
		Engine.Frame ();
		Tap (end.backButtonImage);
		Assert.Equal ("levelselection", Application.loadedLevelName);
	}
}

public class MusicTests : World
{
	[Fact]
	public void OnePlayerSurvivesLoadsAndChangesOnlyToADifferentClipAndFollowsTheSwitch ()
	{
		MusicManager music = null;
		// Scene "a" is the one that builds the MusicPlayerSingleton by hand next to its
		// MusicManager.
		Engine.RegisterScene ("a", () => {
			music = new GameObject ("music").AddComponent<MusicManager> ();
			music.newMusic = Scenes.Clip ("menu music");
			new GameObject ("musicPlayer").AddComponent<AudioSource> ().gameObject.AddComponent<MusicPlayerSingleton> ();
		});
		Engine.RegisterScene ("b", () => music = Scenes.Music ("menu music"));
		Engine.RegisterScene ("c", () => music = Scenes.Music ("cave music"));
		Engine.LoadScene ("a");
		// Two frames let the manager hand its clip to the player.
		Engine.Frames (2);
		MusicPlayerSingleton player = MusicPlayerSingleton.GetInstance ();
		Assert.Equal ("menu music", player.audio.clip.name);
		Application.LoadLevel ("b");
		Engine.Frames (3);
		// The same instance is still returned after loading "b", so the player outlived the load.
		Assert.Same (player, MusicPlayerSingleton.GetInstance ());
		// "b" asks for the clip that is already playing, so nothing new is played.
		Assert.Single (Engine.clipsPlayed);
		Application.LoadLevel ("c");
		Engine.Frames (3);
		// "c" asks for a different clip, so the player switches to it and a second play is
		// recorded.
		Assert.Equal ("cave music", player.audio.clip.name);
		Assert.Equal (2, Engine.clipsPlayed.Count);
		// Setting music to 2 (off) mutes the player within one frame, and setting it to 1 unmutes
		// it.
		ControlBasics.musicOnOff = 2;
		Engine.Frame ();
		Assert.True (player.audio.mute);
		ControlBasics.musicOnOff = 1;
		Engine.Frame ();
		Assert.False (player.audio.mute);
	}
}

public class MenuEffectsTests : World
{
	[Fact]
	public void ButtonEffectsReactToAPress ()
	{
		MainCamera ();
		GUITexture button = Button ("button", 0.5f, 0.5f);
		// The pressed image sits over the button and is shown only while the press effect runs.
		AnimatedButton animated = button.gameObject.AddComponent<AnimatedButton> ();
		animated.animType = AnimatedButton.animationTypes.IMAGE_TYPE;
		animated.animImage = Button ("pressed", 0.5f, 0.5f);
		ButtonCrashEffect crash = button.gameObject.AddComponent<ButtonCrashEffect> ();
		crash.debrisPrefab = Engine.Prefab (new GameObject ("debris"));
		// Ten frames with no press leave the pressed image hidden.
		Engine.Frames (10);
		Assert.False (animated.animImage.enabled);
		Tap (button);
		Assert.True (animated.animImage.enabled);
		// One tap spawns three copies of the debris prefab.
		Assert.Equal (3, Count ("debris"));
		// Ten more frames end the press effect and hide the image again.
		Engine.Frames (10);
		Assert.False (animated.animImage.enabled);
	}

	[Fact]
	public void MovingEffectsChangeWhatIsShown ()
	{
		GameObject orthoObject = new GameObject ("ortho");
		Camera ortho = orthoObject.AddComponent<Camera> ();
		// With orthographic size 100 the camera sees from −aspect·100 to +aspect·100 horizontally,
		// which gives the bird's and the girl's ranges below.
		ortho.orthographicSize = 100;
		PulseButton pulse = Button ("pulse", 0.5f, 0.5f).gameObject.AddComponent<PulseButton> ();
		MovingGuiTexture moving = Button ("moving", 0.5f, 0.5f).gameObject.AddComponent<MovingGuiTexture> ();
		moving.animationDirection = MovingGuiTexture.directions.VERTICAL;
		CameraMoverMenu mover = new GameObject ("camera").AddComponent<CameraMoverMenu> ();
		GameObject birdObject = new GameObject ("bird");
		birdObject.AddComponent<Renderer> ();
		LevelSelectionBird bird = birdObject.AddComponent<LevelSelectionBird> ();
		bird.animation2d = birdObject.AddComponent<AnimatedTextureExtendedUV> ();
		bird.orthoCamera = ortho;
		bird.moveSpeed = 100;
		GameObject girlObject = new GameObject ("girl");
		girlObject.AddComponent<Renderer> ();
		LevelSelectionGirl girl = girlObject.AddComponent<LevelSelectionGirl> ();
		girl.animation2d = girlObject.AddComponent<AnimatedTextureExtendedUV> ();
		girl.orthoCamera = ortho;
		Engine.Frames (40);
		// After 40 frames the pulse has grown the scale past 0.1, the vertical mover has left y
		// 0.5, and the camera mover has tilted the x angle.
		Assert.True (pulse.transform.localScale.x > 0.1f);
		Assert.NotEqual (0.5f, moving.transform.position.y);
		Assert.True (mover.transform.eulerAngles.x > 0);
		Assert.InRange (bird.transform.position.x, -ortho.aspect * 100, ortho.aspect * 100);
		Assert.NotEqual (0, bird.transform.position.x);
		// The girl rests at −aspect·100 / 2.4; for an aspect of 1.5 that is −62.5.
		Assert.Equal (-ortho.aspect * 100 / 2.4f, girl.transform.position.x, 3);
		Vector2 offset = girl.animation2d.offset;
		// The animation writes its frame offset into the material, and each frame covers a quarter
		// of the texture width.
		Assert.Equal (girl.renderer.material.mainTextureOffset.x, offset.x);
		Assert.Equal (0.25f, girl.renderer.material.mainTextureScale.x);
		Assert.NotEqual (0, girl.animation2d.lastIndex);
	}
}
