/*
 * Builds level 2 (world select) and level 3 (mission select) in one of two layouts chosen by
 * Game.swipe. One layout fills StageSelect and Stage with GUI textures; the other fills
 * StageSelect_ and Stage_ with world-space solids and prefabs. The bound tables split a world's
 * 112 missions and the 38 bonus missions into pages, which MissionGroups turns into inactive
 * groups of buttons, four to a row. Solid is also used by the play and item shop builders.
 */
using UnityEngine;

// Levels 2 (the worlds) and 3 (the missions): by buttons, or by swipe with the start's swipe option.
public static partial class Game
{
	/// <summary>
	/// Nine groups of sizes 12, 12, 14, 14, 15, 9, 12, 12 and 12; the last bound, 112, is the
	/// button count.
	/// </summary>
	static readonly int[] missionGroups = { 0, 12, 24, 38, 52, 67, 76, 88, 100, 112 };
	/// <summary>
	/// Three bonus groups of 12, 14 and 12, 38 buttons in all.
	/// </summary>
	static readonly int[] bonusGroups = { 0, 12, 26, 38 };

	static void WorldSelectLevel()
	{
		if (swipe)
		{
			WorldSwipeLevel();
			return;
		}
		StageSelect select = Make("StageSelect").AddComponent<StageSelect>();
		select.leftButton = Texs("left", "normal", "pressed");
		select.left = Gui("Left", select.leftButton[0], new Rect(20, 440, 80, 80));
		select.rightButton = Texs("right", "normal", "pressed");
		select.right = Gui("Right", select.rightButton[0], new Rect(540, 440, 80, 80));
		select.stageBackground = Gui("StageBackground", null, new Rect(0, 0, 640, 960));
		// Order 1, 2, 3, bonus, the same as image, imageOn and image_ below.
		select.backgroundTexture = Texs("world background", "1", "2", "3", "bonus");
		select.stageImage = Gui("StageImage", null, new Rect(170, 330, 300, 300));
		select.stageImage_ = Gui("StageImage_", null, new Rect(170, 260, 300, 60));
		select.stageImage_01 = Gui("Marker", Tex("marker"), new Rect(-67, 150, 30, 30));
		// Local x 0.5 shifts the marker by half the screen width, so with inset x -67 it starts at
		// pixel 320 - 67 = 253.
		select.stageImage_01.transform.localPosition = new Vector3(0.5f, 0, 0);
		select.image_Null = Tex("blank");
		select.imageLock = Tex("locked");
		select.comingSoon = Tex("coming soon");
		select.image = Texs("world", "1", "2", "3", "bonus");
		select.imageOn = Texs("world", "1 on", "2 on", "3 on", "bonus on");
		select.image_ = Texs("world name", "1", "2", "3", "bonus");
	}

	static void WorldSwipeLevel()
	{
		GameObject cam = Make("Main Camera", null, 0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		Sound(cam, "lock");
		StageSelect_ select = cam.AddComponent<StageSelect_>();
		select.StagePosition = new Transform[9];
		StageSelectTarget target = Make("StageTarget").AddComponent<StageSelectTarget>();
		target.StagePosition = new Transform[9];
		// Nine slots 10 units apart on x: camera positions at z = -10 and centres at z = 0.
		for (int i = 0; i < 9; i++)
		{
			select.StagePosition[i] = Make("StagePosition" + (i + 1), null, i * 10, 0, -10).transform;
			target.StagePosition[i] = Make("StageCentre" + (i + 1), null, i * 10, 0, 0).transform;
		}
		select.targetPosition = target.transform;
		// A single world solid at x 0; the lock solid sits at x 10, the second slot.
		select.StageObject = new[] { Solid("Stage1", Tex("world 1"), 0, 0, 0, 3) };
		select.StageLockObject = Solid("StageLock", Tex("locked"), 10, 0, 0, 3);

		PageGroupForStage pages = Make("PageGroup", null, 0, -4, 0).AddComponent<PageGroupForStage>();
		pages.pageObj = PagePrefab();
		pages.parentCamera = cam;
	}

	static void MissionSelectLevel()
	{
		if (swipe)
		{
			MissionSwipeLevel();
			return;
		}
		Stage stage = Make("Stage").AddComponent<Stage>();
		stage.leftButton = Texs("left", "normal", "pressed");
		stage.left = Gui("Left", stage.leftButton[0], new Rect(20, 40, 80, 80));
		stage.rightButton = Texs("right", "normal", "pressed");
		stage.right = Gui("Right", stage.rightButton[0], new Rect(540, 40, 80, 80));
		stage.stageBackground = Gui("StageBackground", null, new Rect(0, 0, 640, 960));
		stage.backgroundTexture = Texs("mission background", "1", "2", "3", "bonus");
		stage.stageButton_01 = Texs("world 1 button", "class 0", "class 1", "class 2", "class 3");
		stage.stageButton_02 = Texs("world 2 button", "class 0", "class 1", "class 2", "class 3");
		stage.stageButton_03 = Texs("world 3 button", "class 0", "class 1", "class 2", "class 3");
		stage.stageButton_04 = Texs("bonus button", "class 0", "class 1", "class 2", "class 3");
		stage.stageButtonLock = Texs("button locked", "1", "2", "3", "bonus");
		stage.stageButtonOn = Texs("button on", "class 0", "class 1", "class 2", "class 3");
		stage.stage = MissionGroups("MissionGroup", missionGroups, out stage.stageLevel);
		stage.bonusStage = MissionGroups("BonusGroup", bonusGroups, out stage.bonusStageLevel);
	}

	// Inactive groups of mission buttons, four across: group g holds missions bounds[g] to bounds[g + 1] - 1.
	static GameObject[] MissionGroups(string name, int[] bounds, out GUITexture[] buttons)
	{
		GameObject[] groups = new GameObject[bounds.Length - 1];
		// Buttons are indexed by mission across all groups, not from 0 in each group.
		buttons = new GUITexture[bounds[bounds.Length - 1]];
		for (int g = 0; g < groups.Length; g++)
		{
			groups[g] = Make(name + (g + 1));
			for (int i = bounds[g]; i < bounds[g + 1]; i++)
			{
				int j = i - bounds[g];
				// With missionGroups, mission index 17 is in the second group (12 to 23), so j =
				// 5. Column 1 and row 1 then give x = 195 and y = 585. The 15-mission group
				// reaches row 3, at y = 315.
				buttons[i] = Gui("Mission" + (i + 1), null, new Rect(60 + j % 4 * 135, 720 - j / 4 * 135, 110, 110), groups[g].transform);
				buttons[i].enabled = false;
			}
			// Deactivated after its buttons are added, so the whole group starts inactive.
			groups[g].SetActiveRecursively(false);
		}
		return groups;
	}

	static void MissionSwipeLevel()
	{
		GameObject root = Make("Stage_");
		Stage_ stage = root.AddComponent<Stage_>();
		Sound(root, "lock");
		GameObject cam = Make("MissionCamera");
		stage.missionCamera = cam.AddComponent<Camera>();
		// The assignment inside the call stores the touch solid in Stage01_MissionObject.
		// TilePrefab then moves it under the tile before the tile becomes a prefab; the lock solid
		// below goes the same way.
		stage.MissionSelectObject = TilePrefab("MissionOpen", stage.Stage01_MissionObject = Solid("MissionTouch", Tex("mission"), 0, 0, 0, 1.5f));
		stage.MissionClosedObject = TilePrefab("MissionClosed", stage.Stage_LockObject = Solid("MissionLocked", Tex("mission locked"), 0, 0, 0, 1.5f));
		stage.MissionPageObject = Host.Prefab(Make("MissionPage"));
		stage.particleObject = ParticlePrefab("TouchParticle");

		PageGroup pages = Make("PageGroup", null, 0, -4, 10).AddComponent<PageGroup>();
		pages.pageObj = PagePrefab();
		pages.parentCamera = cam;
	}

	// A mission tile: the object touched, three stars and a title.
	static GameObject TilePrefab(string name, GameObject touched)
	{
		GameObject tile = Make(name);
		myMissionID id = tile.AddComponent<myMissionID>();
		touched.transform.parent = tile.transform;
		id.levelsObj = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Stars at x -0.4, 0 and 0.4, below the tile's centre and 0.1 in front of it along -z.
			id.levelsObj[i] = Make("Star" + (i + 1), tile.transform, i * 0.4f - 0.4f, -0.5f, -0.1f);
			id.levelsObj[i].AddComponent<Renderer>().material.mainTexture = Tex("star");
		}
		id.title = Make("Title", tile.transform, 0, 0.5f, -0.1f);
		id.title.AddComponent<TextMesh>();
		return Host.Prefab(tile);
	}

	static GameObject PagePrefab()
	{
		GameObject page = Make("Page");
		page.AddComponent<Renderer>();
		myPageID id = page.AddComponent<myPageID>();
		id.onTexture = Tex("page on");
		id.offTexture = Tex("page off");
		return Host.Prefab(page);
	}

	// Something seen and hit in the world: a box of the given size.
	static GameObject Solid(string name, Texture texture, float x, float y, float z, float size)
	{
		GameObject go = Make(name, null, x, y, z);
		// Colliders are boxes sized by the object's scale, so size is both the drawn and the hit
		// size; with no parent this is a world size.
		go.transform.localScale = new Vector3(size, size, size);
		go.AddComponent<Collider>();
		go.AddComponent<Renderer>().material.mainTexture = texture;
		return go;
	}
}
