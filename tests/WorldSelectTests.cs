/*
 * Exercises two world-select screens. StageSelect uses arrows, and the world it shows follows the
 * StageSelect preference and the unlock flags. StageSelect_ uses swipes and keeps its index in
 * manager.stageSelect. The tests assert on texture names, button states, the saved index and the
 * loaded level, with level 3 reached by tapping an open world.
 */
using UnityEngine;
using Xunit;

public class WorldSelectTests : GameTest
{
	[Fact]
	public void TheArrowsBrowseTheWorldsAndAnOpenWorldOpensTheMissions()
	{
		PlayerPrefs.SetInt("StageOpen_01", 2);
		PlayerPrefs.SetInt("StageOpen_02", 1);
		PlayerPrefs.SetInt("StageSelect", 1);
		Begin(2);
		StageSelect select = Find<StageSelect>("StageSelect");
		Assert.Equal(new[] { "world 2", "world name 2", "world background 2" }, new[] { select.stageImage.texture.name, select.stageImage_.texture.name, select.stageBackground.texture.name });
		// The strip's inset x moves 34 pixels per world: -67 at index 0, -33 at index 1 and 1 at
		// index 2.
		Assert.Equal(-33, select.stageImage_01.pixelInset.x);
		Press(select.right);
		Assert.Same(select.rightButton[1], select.right.texture);
		Release(580, 480);
		Assert.Equal(new[] { "locked", "blank", "world background 3" }, new[] { select.stageImage.texture.name, select.stageImage_.texture.name, select.stageBackground.texture.name });
		Assert.Equal(1, manager.audio.plays);
		Assert.Equal(2, PlayerPrefs.GetInt("StageSelect"));
		Assert.Equal(1, select.stageImage_01.pixelInset.x);
		Tap(select.right);
		// Index 3 ends the list: it shows coming soon and disables the right arrow, and three left
		// taps reach index 0 and disable the left arrow.
		Assert.Equal("coming soon", select.stageImage.texture.name);
		Assert.False(select.right.enabled);
		Tap(select.left);
		Tap(select.left);
		Tap(select.left);
		Assert.False(select.left.enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("StageSelect"));
		Assert.Equal(-67, select.stageImage_01.pixelInset.x);
		Press(select.stageImage);
		Assert.Same(select.imageOn[0], select.stageImage.texture);
		Tap(select.stageImage);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void TappingALockedOrComingSoonWorldDoesNothing()
	{
		PlayerPrefs.SetInt("StageOpen_02", 1);
		PlayerPrefs.SetInt("StageSelect", 2);
		Begin(2);
		StageSelect select = Find<StageSelect>("StageSelect");
		// Here index 2 is locked and index 3 is coming soon, and tapping either leaves level 2
		// loaded.
		Tap(select.stageImage);
		Tap(select.right);
		Tap(select.stageImage);
		Host.Frame();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("coming soon", select.stageImage.texture.name);
	}

	[Fact]
	public void SwipesTurnTheWorldsAndATapEntersTheFirst()
	{
		Begin(2, true);
		StageSelect_ select = Find<StageSelect_>("Main Camera");
		Host.Swipe(300, 480, 400, 480);
		// Swiping right from index 0 wraps to 8, and two left swipes go from 8 to 0 to 1.
		Assert.Equal(8, manager.stageSelect);
		Host.Swipe(400, 480, 300, 480);
		Host.Swipe(400, 480, 300, 480);
		Assert.Equal(1, manager.stageSelect);
		Host.Wait(2);
		// After two seconds the camera and its target have settled at x 10, with yaw 0, for world
		// 1.
		Assert.Equal(10, select.transform.position.x, 1);
		Assert.Equal(10, GameObject.Find("StageTarget").transform.position.x, 1);
		Assert.Equal(0, select.transform.eulerAngles.y, 1);
		AssertPageLit(1, 9);
		// A tap on world 1 only plays a sound; after swiping back to 0, the same tap loads level 3
		// and leaves the manager index at 0.
		Host.Tap(320, 480);
		Assert.Equal(1, select.audio.plays);
		Host.Swipe(300, 480, 400, 480);
		Host.Wait(2);
		Host.Tap(320, 480);
		Assert.Equal(0, manager.stageSelect);
		Assert.Equal(3, Application.loadedLevel);
	}
}
