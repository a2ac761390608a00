/*
 * Checks the pause menu opened by the stop button or the Menu key: what it shows, the time scale
 * and volumes, and what its sound, vibrate, menu, retry and exit buttons and the Escape key do on
 * each level.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PauseMenuTests : GameTest
{
	static void Pause()
	{
		Tap(menu.stop);
		Host.Frame();
	}

	/// <summary>
	/// Two frames let the new level's objects set up before they are read.
	/// </summary>
	static void Load(int level)
	{
		Application.LoadLevel(level);
		Host.Frame();
		Host.Frame();
	}

	[Fact]
	public void PausingShowsTheMenuStopsTimeAndLowersTheMusic()
	{
		Game.Start(0, false);
		Host.Frame();
		// Level 0 has no stop button; it shows once level 4 loads.
		Assert.False(menu.stop.enabled);
		Load(4);
		Assert.True(menu.stop.enabled);
		AudioSource music = Find<AudioSource>("InGame");
		GUITexture[] screen = { menu.stopScreen, menu.sound, menu.vibrate, menu.menu, menu.reset, menu.exit };
		GameObject[] boxes = { menu.soundBox, menu.vibrateBox, menu.menuBox, menu.resetBox, menu.exitBox };
		Pause();
		Assert.All(screen, gui => Assert.True(gui.enabled));
		Assert.All(boxes, box => Assert.True(box.active));
		Assert.True(manager.gameStop);
		// While paused, time stops and both sources drop to 0.3 volume; pausing again brings all
		// three back to 1.
		Assert.Equal(new[] { 0, 0.3f, 0.3f }, new[] { Time.timeScale, music.volume, menu.audio.volume });
		Tap(menu.sound);
		Host.Frame();
		Assert.False(music.isPlaying);
		Tap(menu.sound);
		Host.Frame();
		Assert.True(music.isPlaying);
		Pause();
		Assert.All(screen, gui => Assert.False(gui.enabled));
		Assert.All(boxes, box => Assert.False(box.active));
		Assert.False(manager.gameStop);
		Assert.Equal(new[] { 1f, 1, 1 }, new[] { Time.timeScale, music.volume, menu.audio.volume });
	}

	[Fact]
	public void TheSoundButtonTurnsTheMusicOffAndOnAndHoldsAtTheNextStart()
	{
		string file = Path.GetTempFileName();
		// A temporary prefs file lets the sound setting outlive Host.Reset and be read again at
		// the next start.
		Host.UsePrefsFile(file);
		Begin(1);
		Pause();
		Tap(menu.sound);
		Host.Frame();
		Assert.Same(menu.soundButton[2], menu.sound.texture);
		// Sound off is saved as 1 and shown by soundButton[2].
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOnOff"));
		Assert.False(menu.audio.isPlaying);

		Host.Reset();
		Host.UsePrefsFile(file);
		Begin(1);
		Assert.Same(menu.soundButton[2], menu.sound.texture);
		Assert.False(menu.audio.isPlaying);
		Pause();
		Tap(menu.sound);
		Host.Frame();
		Assert.Same(menu.soundButton[0], menu.sound.texture);
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOnOff"));
		Assert.True(menu.audio.isPlaying);
		File.Delete(file);
	}

	[Fact]
	public void TheVibrateButtonTurnsVibrationOffAndOnWithAClick()
	{
		Begin(1);
		Pause();
		int clicks = manager.audio.plays;
		// No frame is run: the tap alone switches the setting, saves it and plays one click.
		Tap(menu.vibrate);
		Assert.Same(menu.vibrateButton[2], menu.vibrate.texture);
		Assert.Equal(new[] { 1, 1, clicks + 1 }, new[] { manager.vibrateOnOff, PlayerPrefs.GetInt("VibrateOnOff"), manager.audio.plays });
		Tap(menu.vibrate);
		Assert.Same(menu.vibrateButton[0], menu.vibrate.texture);
		Assert.Equal(new[] { 0, 0, clicks + 2 }, new[] { manager.vibrateOnOff, PlayerPrefs.GetInt("VibrateOnOff"), manager.audio.plays });
	}

	[Fact]
	public void MenuLeadsBackAStepAndDoesNothingOnTheTitle()
	{
		Begin(1);
		Pause();
		Assert.Same(menu.menuButton[0], menu.menu.texture);
		// On the title, level 1, menu stays put; from level 2 it returns to the title with time
		// restored, and from a mission, level 4, it goes to level 3.
		Tap(menu.menu);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Pause();
		Load(2);
		Pause();
		Tap(menu.menu);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Load(4);
		Pause();
		Tap(menu.menu);
		Host.Frame();
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void RetryReloadsOnlyAMissionInPlay()
	{
		Begin(3);
		Pause();
		// Retry does nothing on mission select; in a mission it loads level 4 again, so its start
		// line prints twice.
		Tap(menu.reset);
		Assert.Equal(3, Application.loadedLevel);
		Pause();
		Load(4);
		Pause();
		Tap(menu.reset);
		Assert.Equal(2, printed.FindAll(line => line == "level 4 Stage01").Count);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ExitQuitsTheGame()
	{
		Begin(2);
		Pause();
		Tap(menu.exit);
		Assert.True(Host.quit);
		Assert.Contains("quit", printed);
	}

	[Fact]
	public void ThePhoneKeysPauseAndGoBack()
	{
		Game.Start(0, false);
		// Menu does not pause on level 0; in a mission it switches pause on and off.
		Host.Key(KeyCode.Menu);
		Assert.False(manager.gameStop);
		Load(4);
		Host.Key(KeyCode.Menu);
		Assert.Equal(0, Time.timeScale);
		Host.Key(KeyCode.Menu);
		Assert.Equal(1, Time.timeScale);
		Host.Key(KeyCode.Menu);
		// Escape steps back a screen at a time: the paused mission goes to level 3 with time
		// restored and the menu hidden, then to the title at level 1, and from the title it quits.
		Host.Key(KeyCode.Escape);
		Assert.Equal(new[] { 3, 1 }, new[] { Application.loadedLevel, (int)Time.timeScale });
		Assert.False(menu.stopScreen.enabled);
		Host.Key(KeyCode.Escape);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Host.quit);
		Host.Key(KeyCode.Escape);
		Assert.True(Host.quit);
	}

	// World 1's mission 55 shows coming soon; world 2 plays whatever world 1's saved mission is.
	[Theory]
	[InlineData(4, true)]
	[InlineData(5, false)]
	public void MissionFiftyFiveShowsComingSoon(int level, bool coming)
	{
		// On level 4 coming soon replaces Ready and stop shows stopButton[6]; on level 5 play
		// starts as usual.
		PlayerPrefs.SetInt("MissionSelect_01", 54);
		PlayerPrefs.SetInt("StageSelect", level - 4);
		Begin(level);
		Host.Frame();
		Assert.Equal(new[] { coming, !coming }, new[] { menu.coming.enabled, Find<GUITexture>("Ready").enabled });
		Assert.Same(menu.stopButton[coming ? 6 : 0], menu.stop.texture);
		Assert.Same(menu.resetButton[0], menu.reset.texture);
	}

	[Fact]
	public void ATouchThatEndsOffAButtonChangesNothing()
	{
		Begin(1);
		Pause();
		// A press gives the pressed texture; lifting off the button restores it without toggling
		// sound or unpausing.
		Press(menu.sound);
		Assert.Same(menu.soundButton[1], menu.sound.texture);
		Release(10, 950);
		Assert.Same(menu.soundButton[0], menu.sound.texture);
		Press(menu.stop);
		Release(10, 950);
		Assert.Same(menu.stopButton[2], menu.stop.texture);
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOnOff"));
		Assert.Equal(0, Time.timeScale);
	}
}
