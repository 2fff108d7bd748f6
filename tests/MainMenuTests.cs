/*
 * Drives the main menu scene through clicks, waits and Escape: the splash door, the About and
 * tutorial screens, the sliding game-type panel with its locked buttons, the game-type choice that
 * loads scene 1, the audio toggle, the Escape order and the login screens offline. Assertions read
 * objects found by name, their colliders and positions, and the captured console lines.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void AboutButtonShowsAndAboutXHidesTheAboutScreen()
	{
		Start();
		Assert.Contains("AboutScreen shown", Run("wait 3", "click AboutBTN"));
		Assert.True(Find("AboutScreen").activeSelf);
		Assert.Contains("AboutScreen hidden", Run("click AboutXBTN"));
		Assert.False(Find("AboutScreen").activeSelf);
	}

	[Fact]
	public void SplashPlaysTheDoorOnceThenOpensItsHalvesAndTakesNoMoreClicks()
	{
		Start();
		AudioSource audio = Find("MainShowManager").GetComponent<AudioSource>();
		Run("wait 1.25");
		// At 1.25 seconds the door sound has not played; by 2.35 it has played once, the left half
		// sits at x -5 and the splash still takes clicks.
		Assert.DoesNotContain(audio.Played, c => c.name == "DoorOpenFX");
		Run("wait 1.1");
		Assert.Single(audio.Played, c => c.name == "DoorOpenFX");
		Assert.Equal(-5f, Find("SplashLeft").transform.position.x);
		Assert.True(Find("Splash").GetComponent<BoxCollider2D>().enabled);
		// A second later the sound has still played only once and the halves have moved apart to
		// either side.
		Run("wait 1");
		Assert.Single(audio.Played, c => c.name == "DoorOpenFX");
		Assert.InRange(Find("SplashLeft").transform.position.x, -80f, -6f);
		Assert.InRange(Find("SplashRight").transform.position.x, 6f, 80f);
		// Once opened, the splash answers no click.
		Assert.Contains("nothing active", Run("click Splash"));
	}

	[Fact]
	public void ClickOnTheSplashHidesItAtOnce()
	{
		Start();
		string output = Run("click Splash");
		Assert.Contains("sound BtnClickedFX", output);
		Assert.Contains("Splash hidden", output);
	}

	[Fact]
	public void NewGameSlidesTheGameTypePanelInWithTheButtonsLockedAndBackSlidesItOut()
	{
		Start();
		Transform menu = Find("MenuGO").transform, panel = Find("GameTypeGO").transform;
		Run("click NewGameBTN");
		// The menu slides right past x 9 at once, and the panel waits at x 20 after 0.45 seconds.
		Assert.True(menu.position.x > 9f);
		Run("wait 0.45");
		Assert.Equal(20f, panel.position.x);
		// While the slide runs these three buttons have their colliders off, so each click reaches
		// nothing.
		Assert.Contains("nothing active", Run("click NewGameBTN"));
		Assert.Contains("nothing active", Run("click GameTypeBackBTN"));
		Assert.Contains("nothing active", Run("click OnlineBackBTN"));
		Run("wait 1.5");
		Assert.InRange(panel.position.x, 9f, 15f);
		// Escape asks for the opposite slide, which is ignored while this one runs.
		float x = panel.position.x;
		Assert.DoesNotContain("sound", Run("escape"));
		Run("wait 0.5");
		// The first slide keeps going, moving the panel further left.
		Assert.True(panel.position.x < x);
		Run("wait 0.1");
		Assert.True(Find("NewGameBTN").GetComponent<BoxCollider2D>().enabled);
		// Back slides the panel out past x 15 and brings the menu back under x 12.
		Run("click GameTypeBackBTN", "wait 5");
		Assert.True(panel.position.x > 15f);
		Assert.True(menu.position.x < 12f);
	}

	[Fact]
	public void GameTypeButtonsSetTheLevelAndLoadTheGameScene()
	{
		// One Player sets Level 1, Two Player and One Phone set 0; each run starts from -1, so a
		// button that left Level untouched would fail.
		foreach ((string button, int level) in new[] { ("OnePlayerBTN", 1), ("TowPlayerBTN", 0), ("OnePhoneBTN", 0) }) {
			Start();
			ChooseGameType.Level = -1;
			Assert.Contains("scene 1 loaded", Run("click " + button));
			Assert.Equal(level, ChooseGameType.Level);
			Assert.Equal(1, Engine.SceneIndex);
		}
	}

	[Fact]
	public void TutorialShowsOneSlideAtATimeStopsAtTheEndsAndStartsAgainAfterClosing()
	{
		Start();
		Run("click HowToPlayBTN");
		Assert.True(Find("TutorialGO").activeSelf);
		// Next stops at the seventh slide: the eighth click is asserted as Math.Min(8, 7) = 7;
		// Back likewise stops at slide 1.
		for (int slide = 2; slide <= 8; slide++) {
			Run("click Next");
			AssertSlide(Math.Min(slide, 7));
		}
		for (int slide = 6; slide >= 0; slide--) {
			Run("click Back");
			AssertSlide(Math.Max(slide, 1));
		}
		// Closed on slide 3, the tutorial reopens at slide 1, so one Next shows slide 2.
		Run("click Next", "click Next", "click XBTN");
		Assert.False(Find("TutorialGO").activeSelf);
		Run("click HowToPlayBTN", "click Next");
		AssertSlide(2);
	}

	static void AssertSlide(int shown)
	{
		// Exactly the given one of TutorialScreen1 to TutorialScreen7 is active.
		for (int i = 1; i < 8; i++) {
			Assert.Equal(i == shown, Find("TutorialScreen" + i).activeSelf);
		}
	}

	[Fact]
	public void AudioButtonPausesAndResumesAndTheIconShowsTheState()
	{
		Start();
		SpriteRenderer icon = Find("AudioBTN").GetComponent<SpriteRenderer>();
		Run("click AudioBTN");
		Assert.True(AudioListener.pause);
		// The paused icon is drawn at alpha 0.6, the playing one at full alpha.
		Assert.Equal(0.6f, icon.color.a);
		Run("click AudioBTN");
		Assert.False(AudioListener.pause);
		Assert.Equal(1f, icon.color.a);
		AudioListener.pause = true;
		// Reloading the scene with the listener already paused must show the paused icon straight
		// away.
		Engine.LoadScene(0);
		Assert.Equal(0.6f, Find("AudioBTN").GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void EscapeClosesTheTopScreenFirstAndQuitsWhenNothingIsOpen()
	{
		Start();
		Run("click NewGameBTN", "wait 3", "click AboutBTN", "click HowToPlayBTN");
		// Escape closes the screens opened last first: the tutorial, then About.
		Assert.Contains("TutorialGO hidden", Run("escape"));
		Assert.Contains("AboutScreen hidden", Run("escape"));
		// The third Escape slides the game-type panel out, which the 5-second wait lets finish.
		Run("escape", "wait 5");
		Assert.True(Find("GameTypeGO").transform.position.x > 15f);
		// With the panels closed, Escape hides the login screen and then quits, ending the host.
		Assert.Contains("LoginScreen hidden", Run("escape"));
		Assert.Contains("the game quit", Run("escape"));
		Assert.True(Host.Ended);
	}

	[Fact]
	public void LoginScreensCloseAndLoginWithoutInternetShowsTheNoInternetWindow()
	{
		Start(online: false);
		Run("wait 0.1");
		Assert.True(Find("LoginScreen").activeSelf);
		Assert.True(Find("MainMenuFBLoginBTN").activeSelf);
		Assert.Contains("InfoLoginScreen hidden", Run("click ContinueBTN"));
		Assert.Contains("NoInternetWindow shown", Run("click FBLoginBTN", "wait 0.1"));
		Assert.Contains("NoInternetWindow hidden", Run("click ErrorBackBTN"));
		Assert.Contains("LoginScreen hidden", Run("click SkipBTN"));
		Assert.Contains("NoInternetWindow shown", Run("click MainMenuFBLoginBTN", "wait 0.1"));
		// Five button sounds: Continue, FBLogin, ErrorBack, Skip and MainMenuFBLogin each played
		// one.
		Assert.Equal(5, Find("MainShowManager").GetComponent<AudioSource>().Played.Count(c => c.name == "BtnClickedFX"));
	}
}
