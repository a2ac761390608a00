/*
 * Drives the splash, title and reset screens through the GameTest helpers. It checks state by
 * reading textures, saved preferences, loaded level numbers and the manager and menu objects the
 * base class exposes. Each test starts a level with Begin or Game.Start and advances simulated
 * time with Host.Wait or Host.Frame before asserting, so the order of waits and assertions encodes
 * the timing under test.
 */
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	[Fact]
	public void TheSplashFadesInAndOutThenTheTitleLoadsKeepingTheManagerAndMenu()
	{
		// The value is saved before start so the last assertion can show that startup copied it
		// into manager.stageClear[0].
		PlayerPrefs.SetInt("StageClear_01", 7);
		Game.Start(0, false);
		GUITexture logo = Find<GUITexture>("Logo");
		Host.Wait(0.5f);
		float early = logo.color.a;
		Host.Wait(0.4f);
		// Alpha must be above zero at 0.5 s and still rising at 0.9 s, so the fade-in is under way
		// but not finished.
		Assert.True(logo.color.a > early && early > 0);
		Host.Wait(1.5f);
		float fading = logo.color.a;
		Host.Wait(0.3f);
		Assert.True(logo.color.a < fading);
		// At 2.7 s the logo is fading out but the splash level is still loaded; by 3.1 s the
		// title, level 1, must have replaced it.
		Assert.Equal(0, Application.loadedLevel);
		Host.Wait(0.4f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(GameObject.Find("Logo"));
		Assert.NotNull(GameObject.Find("GUICamera"));
		Assert.NotNull(menu);
		Assert.Equal(7, manager.stageClear[0]);
	}

	[Fact]
	public void TappingStartPressesItThenClicksAndLoadsTheMissionSelect()
	{
		Begin(1);
		Title title = Find<Title>("Title");
		Press(title.start);
		Assert.Same(title.startButton[1], title.start.texture);
		Assert.Same(title.startButton[1], title.startBox.renderer.material.mainTexture);
		Assert.Equal(0, manager.audio.plays);
		Vector2 p = Centre(title.start);
		Release(p.x, p.y);
		Assert.Equal(1, manager.audio.plays);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void AStartTouchThatEndsOffTheButtonLoadsNothing()
	{
		Begin(1);
		Title title = Find<Title>("Title");
		Press(title.start);
		// (320, 600) lies off the button, so the touch ends with no load and the texture goes back
		// to startButton[0].
		Release(320, 600);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Same(title.startButton[0], title.start.texture);
	}

	[Fact]
	public void PausingHidesTheStartButtonAndMovesItsLabelAway()
	{
		Begin(1);
		Tap(menu.stop);
		Host.Frame();
		Assert.False(Find<Title>("Title").start.enabled);
		Assert.Equal(-200, GameObject.Find("StartLabel").transform.localPosition.x);
		Tap(menu.stop);
		Host.Frame();
		Assert.True(Find<Title>("Title").start.enabled);
		Assert.Equal(2, GameObject.Find("StartLabel").transform.localPosition.x);
	}

	[Fact]
	public void ResetDeletesTheSavedProgressOnce()
	{
		PlayerPrefs.SetInt("StageClear_01", 7);
		Begin(1);
		GUITexture reset = Find<Reset>("Reset").reset;
		Tap(reset);
		Assert.Equal(0, PlayerPrefs.GetInt("StageClear_01"));
		Assert.Equal(255, reset.color.g);
		// After a new value is saved, a second tap leaves it in place, so only the first tap
		// deletes progress.
		PlayerPrefs.SetInt("StageClear_01", 3);
		Tap(reset);
		Assert.Equal(3, PlayerPrefs.GetInt("StageClear_01"));
	}

	[Fact]
	public void TheTitleHelpersScrollScaleAndTurn()
	{
		Screen.width = 320;
		Begin(1);
		Host.Wait(1);
		GameObject background = GameObject.Find("Background");
		StreamTexture stream = background.GetComponent<StreamTexture>();
		Vector2 offset = background.renderer.material.mainTextureOffset;
		Assert.Equal(stream.xSpeed * Time.time, offset.x, 3);
		Assert.Equal(stream.ySpeed * Time.time, offset.y, 3);
		Rect inset = background.guiTexture.pixelInset;
		// With a 320-pixel screen the background is as wide as the screen and three times as tall,
		// centred: x is -320/2, height 960, y is -960/2.
		Assert.Equal(new[] { -160f, -480, 320, 960 }, new[] { inset.x, inset.y, inset.width, inset.height });
		Transform sign = GameObject.Find("Sign").transform;
		Vector3 d = GameObject.Find("GUICamera").transform.position - sign.position;
		// The sign's yaw is the camera-direction angle plus 180 degrees.
		Assert.Equal(System.Math.Atan2(d.x, d.z) * 180 / System.Math.PI + 180, sign.localEulerAngles.y, 3);
	}

	[Fact]
	public void AdsShowOnTheTitleAndHideInPlay()
	{
		Begin(1);
		Assert.True(Host.adsShown);
		Application.LoadLevel(4);
		Host.Frame();
		Host.Frame();
		Assert.False(Host.adsShown);
		// The log must hold exactly one show line followed by one hide line.
		Assert.Equal(new[] { "ads shown", "ads hidden" }, printed.FindAll(line => line.StartsWith("ads")));
	}
}
