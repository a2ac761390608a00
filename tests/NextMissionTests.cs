/*
 * Clears missions and goes on from the Great panel, then checks that the next mission is set up
 * within the same level, that the last mission opens the next world, and how the camera rig moves
 * and how a drag turns and zooms it.
 */
using UnityEngine;
using Xunit;

public class NextMissionTests : GameTest
{
	// Starts the mission, clears it, and taps the stop button on the "Great" panel.
	static void ClearAndGoOn(int level, int mission)
	{
		// Level 4 plays world 1 and level 5 world 2; for level 5 this saves StageSelect 1 and
		// MissionSelect_02.
		PlayerPrefs.SetInt("StageSelect", level - 4);
		PlayerPrefs.SetInt("MissionSelect_0" + (level - 3), mission);
		Begin(level);
		ClearAndGoOn();
	}

	// Clears the mission being played and taps the stop button on the "Great" panel.
	static void ClearAndGoOn()
	{
		// The waits let play begin before the mobs are hit and let the Great panel come up;
		// releasing on the stop button's centre goes on.
		Host.Wait(1.6f);
		KillTheMobs();
		Host.Wait(1.1f);
		Press(menu.stop);
		Assert.Same(menu.stopButton[5], menu.stop.texture);
		Vector2 p = Centre(menu.stop);
		Release(p.x, p.y);
	}

	[Fact]
	public void TheStopButtonOnGreatStartsTheNextMission()
	{
		// A best time saved for index 4 shows as 00:09.50 once mission 1-5 is up.
		PlayerPrefs.SetFloat("ClearTime_01_05", 9.5f);
		ClearAndGoOn(4, 3);
		Assert.Equal(100, Camera.main.fov);
		Assert.Equal(1, Time.timeScale);
		// Two frames let the next mission build; fov returns from 100 to 75 as it starts.
		Host.Frame();
		Host.Frame();
		Assert.Equal("1-5", GameObject.Find("LevelLabel").GetComponent<TextMesh>().text);
		Assert.Null(GameObject.Find("Mission4(Clone)"));
		Assert.NotNull(GameObject.Find("Mission5(Clone)"));
		Assert.Equal(new[] { 4, 0 }, new[] { PlayerPrefs.GetInt("MissionSelect_01"), PlayerPrefs.GetInt("MissionGroupSelect_01") });
		Assert.Equal("00:00.00", Find<GUIText>("TimeText").text);
		Assert.Equal("00:09.50", Find<GUIText>("BestTimeText").text);
		Assert.True(Find<GUITexture>("Ready").enabled);
		Assert.Equal("Mode02", GameObject.Find("CameraRig").animation.clip);
		Assert.Equal(75, Camera.main.fov);
		Host.Wait(1.5f);
		Assert.Equal(2, manager.mob);
	}

	[Fact]
	public void FinishingTheLastMissionOpensTheNextWorld()
	{
		ClearAndGoOn(5, 110);
		Host.Frame();
		// Mission 110 is world 2's last, so play returns to level 2 with world 3 opened and
		// selected.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(new[] { 2, 2 }, new[] { PlayerPrefs.GetInt("StageOpen_02"), PlayerPrefs.GetInt("StageSelect") });
		Host.Frame();
		StageSelect select = Find<StageSelect>("StageSelect");
		Assert.Same(select.image[2], select.stageImage.texture);
		Assert.Equal("world 3", select.stageImage.texture.name);
	}

	// In world 2 too, with world 1's saved mission left at 0.
	[Theory]
	[InlineData(4)]
	[InlineData(5)]
	public void TheCameraGlidesToItsNewPlaceAndTheLabelShowsMissionsTwelveAndTwentyFourInOnePlay(int level)
	{
		float[][] expected = { new[] { 2, 8, -10.5f, -2, -10 }, new[] { -0.75f, 8.25f, -12.25f, 0, 5 } };
		string[] label = { "2-4", "3-7" };
		// Clearing 11 leaves mission 12, labelled 2-4; on the second pass the inner loop clears 12
		// to 23, leaving mission 24, labelled 3-7.
		ClearAndGoOn(level, 11);
		for (int i = 0; i < 2; i++)
		{
			for (int mission = 12; i == 1 && mission < 24; mission++)
				ClearAndGoOn();
			Host.Wait(0.5f);
			Transform rig = GameObject.Find("CameraRig").transform;
			// Half a second in the rig is still gliding; by 1.1 seconds it has stopped at the
			// expected place and angles.
			Assert.True(manager.nextCameraMove);
			Assert.NotEqual(expected[i][0], rig.position.x, 1);
			Host.Wait(0.6f);
			Assert.False(manager.nextCameraMove);
			Assert.Equal(expected[i], new[] { rig.position.x, rig.position.y, rig.position.z, rig.eulerAngles.x, rig.eulerAngles.y });
			Assert.Equal(label[i], GameObject.Find("LevelLabel").GetComponent<TextMesh>().text);
		}
	}

	[Fact]
	public void DraggingTurnsTheCameraAxisAndZoomsWithinLimitsButNotWhilePaused()
	{
		PlayerPrefs.SetInt("MissionSelect_01", 1);
		Begin(4);
		Assert.Equal("Mode02", GameObject.Find("CameraRig").animation.clip);
		Transform axis = GameObject.Find("CamAxis").transform;
		Host.Touch(TouchPhase.Began, 300, 400);
		Host.Touch(TouchPhase.Moved, 350, 450);
		// A 50-pixel move turns the axis 15 degrees and takes fov from 75 to 70; 150 more pixels
		// up would give 55 but stops at 65, and 500 down would give 115 but stops at 100.
		Assert.Equal(15, axis.localEulerAngles.y, 3);
		Assert.Equal(70, Camera.main.fov, 3);
		Host.Touch(TouchPhase.Moved, 350, 600);
		Assert.Equal(65, Camera.main.fov);
		Host.Touch(TouchPhase.Moved, 350, 100);
		Assert.Equal(100, Camera.main.fov);
		Release(350, 100);
		// Once paused, a swipe leaves both the angle and fov as they were.
		Tap(menu.stop);
		Host.Swipe(300, 400, 500, 600);
		Assert.Equal(15, axis.localEulerAngles.y, 3);
		Assert.Equal(100, Camera.main.fov);
	}
}
