/*
 * Plays world 1 missions on level 4 by tapping objects and moving the roller, and checks the
 * counts, the timer and its stars, the clear and time-out screens and what is saved.
 */
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	// Taps an object of the mission where the main camera shows it.
	static void TapObject(string name)
	{
		// Undoes the stub's ScreenPointToRay with the screen centre at (320, 480); z is dropped
		// since the ray runs along +z.
		Vector3 p = GameObject.Find(name).transform.position, c = Camera.main.transform.position;
		Host.Tap((p.x - c.x) / Host.scale + 320, (p.y - c.y) / Host.scale + 480);
	}

	static void StartMission(int mission)
	{
		PlayerPrefs.SetInt("MissionSelect_01", mission);
		Begin(4);
	}

	[Fact]
	public void ClearingAMissionShowsGreatAndSavesTheClearItsClassAndTime()
	{
		StartMission(3);
		Assert.Equal("1-4", GameObject.Find("LevelLabel").GetComponent<TextMesh>().text);
		Assert.NotNull(GameObject.Find("Mission4(Clone)"));
		Assert.True(Find<AudioSource>("InGame").isPlaying);
		Assert.True(Find<GUITexture>("Ready").enabled);
		// Before Go shows, a tap leaves the block in place.
		TapObject("Block1");
		Assert.NotNull(GameObject.Find("Block1"));
		Host.Wait(1);
		Assert.True(Find<GUITexture>("Go").enabled);
		Host.Wait(0.5f);
		// 1.5 seconds in, the mission has counted 2 mobs, 3 objects and 1 plant.
		Assert.Equal(new[] { 2, 3, 1 }, new[] { manager.mob, manager.obj, manager.plant });
		TapObject("Block1");
		Assert.Null(GameObject.Find("Block1"));
		AudioSource particle = Find<AudioSource>("Particle01(Clone)");
		Assert.True(particle.isPlaying);
		TapObject("WallPiece");
		Assert.Null(GameObject.Find("Wall"));
		Host.Move("Roller", GameObject.Find("Lock1").transform.position);
		Host.Frame();
		Assert.Null(GameObject.Find("Lock1"));
		// The block's particle is gone within a second, so the reference compares equal to null.
		Host.Wait(1);
		Assert.True(particle == null);
		Host.Move("Roller", GameObject.Find("Mob1").transform.position);
		Host.Frame();
		Assert.Equal(1, manager.mob);
		Assert.NotNull(GameObject.Find("Particle02(Clone)"));
		Host.Move("Roller", GameObject.Find("Mob2").transform.position);
		Host.Wait(1.1f);
		Assert.True(menu.thanksGod.enabled);
		Assert.NotNull(GameObject.Find("GetStars(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Assert.Same(menu.stopButton[4], menu.stop.texture);
		// Clearing index 3 saves 4 cleared, class 3 and a time between 2 and 3 seconds, shown as
		// 00:0s.cc.
		Assert.Equal(4, PlayerPrefs.GetInt("StageClear_01"));
		Assert.Equal(3, PlayerPrefs.GetInt("ClearClass_01_04"));
		float time = PlayerPrefs.GetFloat("ClearTime_01_04");
		Assert.InRange(time, 2, 3);
		Assert.Equal("00:0" + ((int)time) + "." + ((int)((time - (int)time) * 100)).ToString("00"), Find<GUIText>("BestTimeText").text);
	}

	[Fact]
	public void TheGaugeCountsDownThroughTheStarsAndTimeOutEndsTheGameWithAVibration()
	{
		StartMission(2);
		Host.Wait(1.5f);
		GUITexture gauge = Find<Timer>("Timer").timeGaugeImage;
		Host.Wait(6.5f);
		// After 6.5 of 21 seconds the 102-pixel gauge keeps 14.5/21 of its width; stars fall to 2
		// by 7.5 seconds, to 1 by 14.5, and time runs out by 21.5.
		Assert.Equal(new[] { 3, 0 }, new[] { GManager.currentStar, (int)gauge.color.r });
		Assert.Equal("00:06.", Find<GUIText>("TimeText").text.Substring(0, 6));
		Assert.Equal(102 * 14.5 / 21, gauge.pixelInset.width, 0);
		Host.Wait(1);
		Assert.Equal(2, GManager.currentStar);
		Assert.Equal(Color.yellow, GameObject.Find("TimeGaugeColour").renderer.material.color);
		Host.Wait(7);
		Assert.Equal(1, GManager.currentStar);
		Assert.Equal(Color.red, GameObject.Find("TimeGaugeColour").renderer.material.color);
		Assert.Equal(0, Host.vibrations);
		Host.Wait(7);
		Assert.True(menu.tryAgain.enabled);
		Assert.Same(menu.stopButton[6], menu.stop.texture);
		Assert.Equal(1, Host.vibrations);
		Assert.Contains("vibrate", printed);
	}

	// 43 blocks give 61 seconds: the time shown at the end keeps two digits for the seconds.
	[Fact]
	public void ALongMissionTimesOutShowingTheTimeInItsFormat()
	{
		StartMission(2);
		// Forty copies made before the count take the 21 seconds of the gauge case to 61.
		for (int i = 0; i < 40; i++)
			Object.Instantiate(GameObject.Find("Block1"));
		Host.Wait(1.5f + 61);
		Assert.True(menu.tryAgain.enabled);
		Assert.Equal("01:01.00", Find<GUIText>("TimeText").text);
	}

	[Fact]
	public void ASlowerReplayKeepsTheBetterRecordAndTwoStarsStopAfterTheirPart()
	{
		PlayerPrefs.SetInt("SoundOnOff", 1);
		PlayerPrefs.SetInt("StageClear_01", 10);
		PlayerPrefs.SetInt("ClearClass_01_04", 3);
		PlayerPrefs.SetFloat("ClearTime_01_04", 5);
		StartMission(3);
		Assert.False(Find<AudioSource>("InGame").isPlaying);
		Assert.Equal("00:05.00", Find<GUIText>("BestTimeText").text);
		Host.Wait(1.5f + 8);
		KillTheMobs();
		Host.Wait(1.1f);
		// Cleared near 8 seconds for 2 stars, this slower run keeps 10 cleared, class 3 and the
		// 5-second record.
		Assert.Equal(new[] { 10, 3, 2 }, new[] { PlayerPrefs.GetInt("StageClear_01"), PlayerPrefs.GetInt("ClearClass_01_04"), GManager.currentStar });
		Assert.Equal(5, PlayerPrefs.GetFloat("ClearTime_01_04"));
		Assert.Equal("00:05.00", Find<GUIText>("BestTimeText").text);
		Animation stars = GameObject.Find("GetStars(Clone)").animation;
		Assert.Equal(0, Find<AudioSource>("Star1").volume);
		Host.Wait(1.2f);
		// StarBG still runs 1.2 seconds on and has stopped 0.3 seconds later.
		Assert.True(stars["StarBG"].enabled);
		Host.Wait(0.3f);
		Assert.False(stars["StarBG"].enabled);
	}

	[Fact]
	public void AnythingReachingThePlantEndsTheGame()
	{
		StartMission(2);
		Host.Wait(1.5f);
		// The roller on the plant hides the flower, shows the second particle and plays the
		// plant's sound; try again follows between 0.9 and 1.1 seconds later, with the plant
		// destroyed and time stopped.
		Host.Move("Roller", GameObject.Find("Plant").transform.position);
		Host.Frame();
		Assert.Equal(new[] { false, false, true }, new[] { Find<Renderer>("Flower").enabled, Find<Renderer>("FlowerParticle1").enabled, Find<Renderer>("FlowerParticle2").enabled });
		Assert.True(Find<AudioSource>("Plant").isPlaying);
		Assert.Equal(0, manager.plant);
		Host.Wait(0.9f);
		Assert.False(menu.tryAgain.enabled);
		Host.Wait(0.2f);
		Assert.True(menu.tryAgain.enabled);
		Assert.Null(GameObject.Find("Plant"));
		Assert.Equal(0, Time.timeScale);
	}
}
