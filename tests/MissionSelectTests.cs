/*
 * Checks level 3's mission select in its two forms: the button grid of Stage, turned a group at a
 * time by arrows, and the swipe pages of Stage_ started with swipe set. Progress is written to
 * PlayerPrefs before Begin, and each case reads back textures, enabled flags, the saved group, the
 * chosen mission and the level loaded.
 */
using UnityEngine;
using Xunit;

public class MissionSelectTests : GameTest
{
	[Fact]
	public void ButtonsShowTheClearClassesTurnTheGroupsAndOpenAMission()
	{
		// With 13 missions of world 1 cleared, index 12 shows mission 13's class texture, index 13
		// the open look and index 14 the lock.
		PlayerPrefs.SetInt("StageClear_01", 13);
		PlayerPrefs.SetInt("ClearClass_01_01", 3);
		PlayerPrefs.SetInt("ClearClass_01_13", 2);
		PlayerPrefs.SetInt("MissionGroupSelect_01", 1);
		Begin(3);
		Stage stage = Find<Stage>("Stage");
		Assert.Same(stage.backgroundTexture[0], stage.stageBackground.texture);
		Assert.True(stage.stage[1].active && !stage.stage[0].active);
		// With group 1 saved, buttons 12 to 23 show, and 11 and 24 stay hidden.
		Assert.Equal(new[] { false, true, true, false }, new[] { stage.stageLevel[11].enabled, stage.stageLevel[12].enabled, stage.stageLevel[23].enabled, stage.stageLevel[24].enabled });
		Assert.Equal(new[] { stage.stageButton_01[2], stage.stageButton_01[0], stage.stageButtonLock[0] }, new[] { stage.stageLevel[12].texture, stage.stageLevel[13].texture, stage.stageLevel[14].texture });
		Tap(stage.right);
		Assert.True(stage.stage[2].active && !stage.stage[1].active);
		Assert.True(stage.stageLevel[37].enabled);
		Assert.Equal(2, PlayerPrefs.GetInt("MissionGroupSelect_01"));
		Assert.Equal(1, manager.audio.plays);
		Tap(stage.left);
		Tap(stage.left);
		Assert.False(stage.left.enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("MissionGroupSelect_01"));
		// A press alone gives the pressed texture; the tap that follows stores mission 0 and loads
		// level 4.
		Press(stage.stageLevel[0]);
		Assert.Same(stage.stageButtonOn[3], stage.stageLevel[0].texture);
		Tap(stage.stageLevel[0]);
		Assert.Equal(0, manager.missionSelect[0]);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void TheBonusWorldHasThreeGroupsAndOpensLevelSeven()
	{
		// StageSelect 3 is the bonus world: its keys end in _04 and its choice goes to
		// missionSelect[3].
		PlayerPrefs.SetInt("StageSelect", 3);
		PlayerPrefs.SetInt("StageClear_04", 30);
		PlayerPrefs.SetInt("MissionGroupSelect_04", 1);
		Begin(3);
		Stage stage = Find<Stage>("Stage");
		Assert.Equal(new[] { false, true, true, false }, new[] { stage.bonusStageLevel[11].enabled, stage.bonusStageLevel[12].enabled, stage.bonusStageLevel[25].enabled, stage.bonusStageLevel[26].enabled });
		Tap(stage.right);
		// Group 2 is the bonus world's last, so the right arrow hides.
		Assert.False(stage.right.enabled);
		Assert.Same(stage.stageButton_04[0], stage.bonusStageLevel[27].texture);
		Tap(stage.bonusStageLevel[27]);
		Assert.Equal(27, manager.missionSelect[3]);
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void ALockedMissionDoesNothing()
	{
		// With two missions cleared, index 3 is locked: the tap leaves level 3 loaded, the lock
		// texture in place and no sound played.
		PlayerPrefs.SetInt("StageClear_01", 2);
		Begin(3);
		Stage stage = Find<Stage>("Stage");
		Tap(stage.stageLevel[3]);
		Host.Frame();
		Assert.Equal(3, Application.loadedLevel);
		Assert.Same(stage.stageButtonLock[0], stage.stageLevel[3].texture);
		Assert.Equal(0, manager.audio.plays);
	}

	[Fact]
	public void SwipePagesShowStarsTurnAndAnOpenTileStartsItsMission()
	{
		PlayerPrefs.SetInt("StageClear_01", 10);
		PlayerPrefs.SetInt("ClearClass_01_01", 3);
		PlayerPrefs.SetInt("ClearClass_01_02", 2);
		PlayerPrefs.SetInt("ClearClass_01_03", 1);
		Begin(3, true);
		Stage_ stage = Find<Stage_>("Stage_");
		Assert.NotNull(GameObject.Find("MissionPage12"));
		Assert.Null(GameObject.Find("MissionPage13"));
		// Counts the star objects shown on each tile: classes 3, 2 and 1 show that many, while
		// tile 3, with no class saved, and the locked tile 11 show none.
		int[] stars = System.Array.ConvertAll(new[] { 0, 1, 2, 3, 11 }, i => System.Array.FindAll(stage.MissionSelectInst[i].GetComponent<myMissionID>().levelsObj, s => s.active).Length);
		Assert.Equal(new[] { 3, 2, 1, 0, 0 }, stars);
		Assert.Equal("2-2", stage.MissionSelectInst[10].GetComponent<myMissionID>().title.GetComponent<TextMesh>().text);
		Assert.Equal(" ", stage.MissionSelectInst[11].GetComponent<myMissionID>().title.GetComponent<TextMesh>().text);
		// A 100-pixel swipe to the left turns to page 1; the camera sits 7 units along x for each
		// page.
		Host.Swipe(400, 480, 300, 480);
		Host.Wait(1);
		Assert.Equal(1, manager.missionGroupSelect[0]);
		Assert.Equal(7, stage.missionCamera.transform.position.x, 1);
		AssertPageLit(1, 12);
		RaycastHit hit;
		Assert.True(Physics.Raycast(stage.missionCamera.ScreenPointToRay(new Vector3(320, 730, 0)), out hit, 100));
		Host.Tap(320, 730);
		// Once the tap is handled, the object that was hit compares equal to null.
		Assert.True(hit.collider.gameObject == null);
		Assert.NotNull(GameObject.Find("TouchParticle(Clone)"));
		// Mission 10 is stored and level 4 loads between 0.4 and 0.6 seconds after the tap.
		Host.Wait(0.4f);
		Assert.Equal(3, Application.loadedLevel);
		Host.Wait(0.2f);
		Assert.Equal(10, manager.missionSelect[0]);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void DraggingPastTheLastPageStopsOneUnitBeyondIt()
	{
		PlayerPrefs.SetInt("MissionGroupSelect_01", 11);
		Begin(3, true);
		Transform cam = Find<Stage_>("Stage_").missionCamera.transform;
		Host.Wait(3);
		// Group 11 puts the camera at 11 × 7 = 77; a long drag left holds it at 78, one unit past,
		// and after release it settles back to 77.
		Assert.Equal(77, cam.position.x, 1);
		Host.Touch(TouchPhase.Began, 600, 480);
		Host.Touch(TouchPhase.Moved, 40, 480);
		Assert.Equal(78, cam.position.x, 1);
		Host.Touch(TouchPhase.Ended, 40, 480);
		Host.Wait(1);
		Assert.Equal(77, cam.position.x, 1);
	}

	[Fact]
	public void AClosedTilePlaysTheLockSound()
	{
		Begin(3, true);
		// With nothing cleared, this point on page 0 is a closed tile: Stage_'s own sound plays
		// once and no level loads.
		Host.Tap(320, 730);
		Host.Wait(1);
		Assert.Equal(1, Find<Stage_>("Stage_").audio.plays);
		Assert.Equal(3, Application.loadedLevel);
	}
}
