/*
 * Builds the play scene for whichever of levels 4 to 7 is loaded. It reads Application.loadedLevel
 * for the mission count, the music name and whether tutorials are added. Every mission is a Host
 * prefab of the same tagged layout from MissionPrefab. Level 4 also gets two tutorial prefabs
 * built on that layout with hint objects on top. Tagged and Hint place their objects relative to
 * the mission root.
 */
using UnityEngine;

// Levels 4 to 7: playing a mission of world 1, 2, 3 or the bonus world.
public static partial class Game
{
	static void PlayLevel()
	{
		// Level 7 is the bonus world with 38 missions; levels 4 to 6 have 112 each, matching the
		// GManager arrays.
		int missions = Application.loadedLevel == 7 ? 38 : 112;
		GameObject rig = Make("CameraRig", null, 0, 6.5f, -8.5f);
		rig.AddComponent<Animation>();
		GameCamera gameCamera = rig.AddComponent<GameCamera>();
		gameCamera.cameraMode = new int[missions];
		for (int m = 0; m < missions; m++)
			gameCamera.cameraMode[m] = 1 + m % 3;
		gameCamera.cameraAxis = Make("CamAxis", rig.transform);
		gameCamera.cameraAxis.AddComponent<CameraSwipe>();
		// The objects nest as rig, axis, camera, so the rig's animation and the axis's swipe both
		// move the camera.
		GameObject cam = Make("Camera", gameCamera.cameraAxis.transform);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();

		GameObject inGameObject = Make("InGame");
		inGameObject.AddComponent<AudioSource>();
		InGame game = inGameObject.AddComponent<InGame>();
		// Level 4 gives "world 1 music" and level 7 gives "world 4 music".
		game.stageBGM = new AudioClip { name = "world " + (Application.loadedLevel - 3) + " music" };
		game.CameraAnimation = rig;
		game.levelBox = Make("LevelLabel", null, 0, 11, 0);
		game.levelBox.AddComponent<TextMesh>();
		game.ready = Gui("Ready", Tex("ready"), new Rect(170, 430, 300, 100));
		game.go = Gui("Go", Tex("go"), new Rect(170, 430, 300, 100));
		game.ready.enabled = game.go.enabled = false;
		game.stage = new GameObject[missions];
		// Same length as stage, but only slots 0 and 1 are filled, and only on level 4; every
		// other entry stays null.
		game.tutorial = new GameObject[missions];
		for (int m = 0; m < missions; m++)
			game.stage[m] = Host.Prefab(MissionPrefab("Mission" + (m + 1)));
		if (Application.loadedLevel == 4)
		{
			game.tutorial[0] = SwipeTutorialPrefab();
			game.tutorial[1] = PictureTutorialPrefab();
		}

		Timer timer = Make("Timer").AddComponent<Timer>();
		timer.timeText = Make("TimeText").AddComponent<GUIText>();
		timer.timeTextBox = Make("TimeTextBox", null, -2, 11, 0);
		timer.timeTextBox.AddComponent<TextMesh>();
		timer.bestTimeText = Make("BestTimeText").AddComponent<GUIText>();
		timer.bestTimeTextBox = Make("BestTimeTextBox", null, 2, 11, 0);
		timer.bestTimeTextBox.AddComponent<TextMesh>();
		timer.timeGaugeBox = Make("TimeGauge", null, 0, 10.5f, 0);
		timer.timeGaugeColorBox = Make("TimeGaugeColour", timer.timeGaugeBox.transform);
		timer.timeGaugeColorBox.AddComponent<Renderer>().material.color = Color.green;
		timer.timeGaugeImage = Gui("TimeGaugeImage", Tex("gauge"), new Rect(20, 900, 102, 20));
		timer.timeGaugeImage.color = new Color(0, 1, 0, 1);

		Make("Ads").AddComponent<AdOFF>();
	}

	// A plain mission: two blocks, a lock, a wall that a tap on its piece removes, two mobs, the plant and the roller.
	static GameObject MissionPrefab(string name)
	{
		GameObject mission = Make(name);
		Transform t = mission.transform;
		Tagged("Block1", "Obj", -2, 8, t);
		Tagged("Block2", "Obj", 0, 8, t);
		Tagged("Lock1", "Lock", 2, 8, t);
		// WallPiece sits at the local origin of Wall, so it lands at (-2, 5.5) in mission space.
		Tagged("WallPiece", "ObjCollider", 0, 0, Make("Wall", t, -2, 5.5f, 0).transform);
		Tagged("Mob1", "Mob", 0, 5.5f, t);
		Tagged("Mob2", "Mob", 2, 5.5f, t);

		GameObject plant = Tagged("Plant", "Plant", 0, 3, t);
		Sound(plant, "plant lost");
		Flower flower = plant.AddComponent<Flower>();
		flower.flower = Make("Flower", plant.transform);
		flower.flowerParticle_01 = Make("FlowerParticle1", plant.transform);
		flower.flowerParticle_02 = Make("FlowerParticle2", plant.transform);
		foreach (GameObject part in new[] { flower.flower, flower.flowerParticle_01, flower.flowerParticle_02 })
			part.AddComponent<Renderer>().material.mainTexture = Tex(part.name);
		flower.flowerParticle_02.renderer.enabled = false;

		Tagged("Roller", "Untagged", -2.5f, 3, t).AddComponent<Destroy>();
		return mission;
	}

	// The first mission with its swipe hints: left-right, then up-down, then the object to touch.
	static GameObject SwipeTutorialPrefab()
	{
		GameObject mission = MissionPrefab("Tutorial1");
		// Each hint sits at (0, 6.5) under its parent, at the z given.
		LRSiwpeTutorial leftRight = Hint("LRHint", mission, 0).AddComponent<LRSiwpeTutorial>();
		UDSiwpeTutorial upDown = Hint("UDHint", mission, 0).AddComponent<UDSiwpeTutorial>();
		upDown.viewObject = Hint("UDView", upDown.gameObject, 0);
		upDown.viewObject.transform.localPosition = new Vector3(0, -200, 0);
		GameObject touch = Hint("TouchHint", mission, -50);
		touch.AddComponent<TouchObjectTutorial>();
		leftRight.NextTutorial = upDown.gameObject;
		upDown.NextTutorial = touch;
		// MissionPrefab returns a plain object, so each caller makes the prefab itself.
		return Host.Prefab(mission);
	}

	static GameObject PictureTutorialPrefab()
	{
		GameObject mission = MissionPrefab("Tutorial2");
		TutorialImage picture = Hint("Picture", mission, 0).AddComponent<TutorialImage>();
		picture.ImageObject = Hint("PictureImage", picture.gameObject, 0);
		// Hint has already added a Renderer, so renderer is set here.
		picture.ImageObject.renderer.material.mainTexture = Tex("tutorial picture 1");
		picture.NextImage = Tex("tutorial picture 2");
		return Host.Prefab(mission);
	}

	static GameObject Hint(string name, GameObject parent, float z)
	{
		GameObject hint = Make(name, parent.transform, 0, 6.5f, z);
		hint.AddComponent<Renderer>().material.mainTexture = Tex(name);
		return hint;
	}

	static GameObject Tagged(string name, string tag, float x, float y, Transform parent)
	{
		GameObject go = Solid(name, Tex(name), x, y, 0, 1);
		go.transform.parent = parent;
		// Solid placed the object at (x, y) in world space. After reparenting, the same values are
		// applied again as local coordinates, so the object sits at (x, y) relative to the
		// mission.
		go.transform.localPosition = new Vector3(x, y, 0);
		go.tag = tag;
		return go;
	}
}
