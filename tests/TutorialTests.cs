/*
 * Starts mission scenes with chosen saved progress and walks the tutorial overlays with swipes and
 * touches. The game must stay paused at timeScale 0 until the hints are dismissed, and play must
 * then resume.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	/// <summary>
	/// Builds the clear key by appending mission+1 after "ClearClass_01_0", so mission 0 writes
	/// ClearClass_01_01, then loads level 4.
	/// </summary>
	static void StartMission(int mission, int clearClass)
	{
		PlayerPrefs.SetInt("MissionSelect_01", mission);
		PlayerPrefs.SetInt("ClearClass_01_0" + (mission + 1), clearClass);
		Begin(4);
	}

	[Fact]
	public void SwipeHintsLeadFromLeftRightToUpDownToTheObjectThenTheMissionStarts()
	{
		StartMission(0, 0);
		Assert.NotNull(GameObject.Find("Tutorial1(Clone)"));
		Assert.Equal(0, Time.timeScale);
		// The left-right hint survives two horizontal swipes and goes only after the third.
		Host.Swipe(100, 480, 400, 480);
		Host.Swipe(100, 480, 400, 480);
		Assert.NotNull(GameObject.Find("LRHint"));
		Host.Swipe(100, 480, 400, 480);
		Host.Frame();
		Assert.Null(GameObject.Find("LRHint"));
		Assert.Equal(-42.30159f, GameObject.Find("UDView").transform.localPosition.y);
		Host.Wait(2);
		Assert.True(Find<GUITexture>("Ready").enabled);
		// Three vertical swipes dismiss the up-down hint and restore timeScale to 1.
		for (int i = 0; i < 3; i++)
			Host.Swipe(320, 100, 320, 400);
		Host.Frame();
		Assert.Null(GameObject.Find("UDHint"));
		Assert.Equal(1, Time.timeScale);
		Transform touch = GameObject.Find("TouchHint").transform;
		Vector3 d = GameObject.Find("CamAxis/Camera").transform.position - touch.position;
		Assert.Equal(0, touch.localPosition.z);
		// Unlike the title sign, the touch hint's yaw equals the camera-direction angle with no
		// 180-degree turn.
		Assert.Equal(System.Math.Atan2(d.x, d.z) * 180 / System.Math.PI, touch.eulerAngles.y, 3);
		Host.Wait(1.5f);
		Assert.Equal(2, manager.mob);
	}

	[Fact]
	public void ThePictureHintTurnsOnTouchAndGoesOnRelease()
	{
		StartMission(1, 0);
		Assert.Equal(0, Time.timeScale);
		Host.Touch(TouchPhase.Began, 320, 480);
		// Mission index 1 shows picture 2, one above the zero-based index.
		Assert.Equal("tutorial picture 2", GameObject.Find("PictureImage").renderer.material.mainTexture.name);
		Release(320, 480);
		Host.Frame();
		Assert.Null(GameObject.Find("Picture"));
		Assert.Equal(1, Time.timeScale);
		Host.Wait(1.5f);
		Assert.Equal(2, manager.mob);
	}

	[Fact]
	public void AClearedMissionShowsNoTutorial()
	{
		// A clear class of 1 skips the tutorial and spawns the mission directly, unpaused.
		StartMission(0, 1);
		Assert.Null(GameObject.Find("Tutorial1(Clone)"));
		Assert.NotNull(GameObject.Find("Mission1(Clone)"));
		Assert.Equal(1, Time.timeScale);
	}
}
