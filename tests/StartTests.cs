/*
 * Checks the progress GManager loads from PlayerPrefs at start, first with nothing saved, then
 * with each kind of key set.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void GManagerAwakeLoadsTheSavedProgress()
	{
		Game.Start(0, false);
		// Even with nothing saved, stageOpen[0] is 2.
		Assert.Equal(2, manager.stageOpen[0]);
		Assert.All(new[] { manager.soundOnOff, manager.stageSelect, manager.stageOpen[1], manager.stageClear[0], manager.clearClass_01[2] }, v => Assert.Equal(0, v));
		Assert.Equal(0, manager.clearTime_01[2]);

		Host.Reset();
		PlayerPrefs.SetInt("SoundOnOff", 1);
		PlayerPrefs.SetInt("VibrateOnOff", 1);
		PlayerPrefs.SetInt("StageSelect", 2);
		PlayerPrefs.SetInt("StageOpen_02", 2);
		PlayerPrefs.SetInt("StageClear_01", 5);
		PlayerPrefs.SetInt("MissionSelect_01", 4);
		PlayerPrefs.SetInt("MissionGroupSelect_01", 1);
		PlayerPrefs.SetInt("ClearClass_01_03", 2);
		PlayerPrefs.SetFloat("ClearTime_01_03", 12.5f);
		Game.Start(0, false);
		GManager g = manager;
		// StageOpen_02 is read into stageOpen[2], leaving stageOpen[1] at 0, while StageClear_01
		// and ClearClass_01_03 land at index 0 and 2.
		Assert.Equal(new[] { 1, 1, 2, 2, 2, 5, 4, 1, 2 }, new[] { g.soundOnOff, g.vibrateOnOff, g.stageSelect, g.stageOpen[0], g.stageOpen[2], g.stageClear[0], g.missionSelect[0], g.missionGroupSelect[0], g.clearClass_01[2] });
		Assert.Equal(12.5f, g.clearTime_01[2]);
		Assert.Equal(0, g.stageOpen[1]);
	}
}
