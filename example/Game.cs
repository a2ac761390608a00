/*
 * Registers nine level builders with Host under the indices 0 to 8. It then loads level 0, and
 * after it any later level that was asked for. Later builders need that order: TitleLevel looks up
 * the GUICamera that LogoLevel makes, and the manager, menu and star prefab are made only in level
 * 0. Each builder makes named objects through Make and fills the scripts' public fields with named
 * textures from Tex and Texs.
 */
using UnityEngine;

// Builds each level as its scene would (../shared/levels.md): creates the objects and wires the scripts' fields.
// Textures and sounds are blank placeholders with names.
public static partial class Game
{
	public static bool swipe;	// the start's swipe option: StageSelect_ and Stage_ in place of StageSelect and Stage

	public static void Start(int first, bool swipeOption)
	{
		swipe = swipeOption;
		Host.Level(0, "Logo", LogoLevel);
		Host.Level(1, "Title", TitleLevel);
		Host.Level(2, "StageSelect", WorldSelectLevel);
		Host.Level(3, "Stage", MissionSelectLevel);
		// The four play levels share one builder, which tells them apart by
		// Application.loadedLevel.
		Host.Level(4, "Stage01", PlayLevel);
		Host.Level(5, "Stage02", PlayLevel);
		Host.Level(6, "Stage03", PlayLevel);
		Host.Level(7, "Bonus", PlayLevel);
		Host.Level(8, "ItemShop", ItemShopLevel);
		Host.Load(0);
		if (first > 0)
			Host.Load(first);
	}

	static void LogoLevel()
	{
		GameObject manager = Make("GameManager");
		GManager g = manager.AddComponent<GManager>();
		// Four slots each, one per world: worlds 1 to 3 and the bonus world.
		g.stageClear = new int[4];
		g.stageOpen = new int[4];
		g.missionGroupSelect = new int[4];
		g.missionSelect = new int[4];
		// 112 entries for each of the three worlds and 38 for the bonus world, the same counts
		// PlayLevel and the selection tables in Select.cs use.
		g.clearClass_01 = new int[112];
		g.clearClass_02 = new int[112];
		g.clearClass_03 = new int[112];
		g.clearClass_04 = new int[38];
		g.clearTime_01 = new float[112];
		g.clearTime_02 = new float[112];
		g.clearTime_03 = new float[112];
		g.clearTime_04 = new float[38];
		g.particle_01 = ParticlePrefab("Particle01");
		g.particle_02 = ParticlePrefab("Particle02");
		Sound(manager, "click");

		// Button places its boxes relative to this camera's position, so they sit around x = -100,
		// away from objects built near the origin.
		GameObject guiCamera = Make("GUICamera", null, -100, 0, 0);
		Camera cam = guiCamera.AddComponent<Camera>();
		guiCamera.AddComponent<DontDestroyLoad>();

		GameObject menuObject = Make("GMenu");
		GMenu menu = menuObject.AddComponent<GMenu>();
		Sound(menuObject, "title music");
		menu.GUICamera = cam;
		Transform m = menuObject.transform;
		menu.stopScreen = Gui("StopScreen", Tex("stop screen"), new Rect(0, 0, 640, 960), m);
		menu.stopScreen.enabled = false;
		menu.stopButton = Texs("stop", "normal", "normal pressed", "open", "open pressed", "success", "success pressed", "locked");
		// Depth 1 puts this box one unit along +z from the camera's plane; the panels use 2 and
		// the title's start button 3, and a ray along +z enters the smaller depth first.
		menu.stop = Button("Stop", menu.stopButton, new Rect(556, 876, 64, 64), cam, 1, m, out menu.stopBox);
		menu.soundButton = Texs("sound", "on", "on pressed", "off", "off pressed");
		menu.sound = Button("Sound", menu.soundButton, new Rect(120, 640, 180, 80), cam, 1, m, out menu.soundBox);
		menu.vibrateButton = Texs("vibrate", "on", "on pressed", "off", "off pressed");
		menu.vibrate = Button("Vibrate", menu.vibrateButton, new Rect(340, 640, 180, 80), cam, 1, m, out menu.vibrateBox);
		menu.menuButton = Texs("menu", "plain", "open", "pressed");
		menu.menu = Button("Menu", menu.menuButton, new Rect(220, 520, 200, 80), cam, 1, m, out menu.menuBox);
		menu.resetButton = Texs("retry", "plain", "open", "pressed");
		menu.reset = Button("Retry", menu.resetButton, new Rect(220, 420, 200, 80), cam, 1, m, out menu.resetBox);
		menu.exitButton = Texs("exit", "normal", "pressed");
		menu.exit = Button("Exit", menu.exitButton, new Rect(220, 320, 200, 80), cam, 1, m, out menu.exitBox);
		menu.thanksGod = Button("Great", Texs("great", "panel"), new Rect(120, 100, 400, 160), cam, 2, m, out menu.thanksGodBox);
		menu.tryAgain = Button("TryAgain", Texs("try again", "panel"), new Rect(120, 100, 400, 160), cam, 2, m, out menu.tryAgainBox);
		menu.coming = Button("Coming", Texs("coming soon", "panel"), new Rect(120, 100, 400, 160), cam, 2, m, out menu.comingBox);

		GameObject stars = Make("GetStars");
		StarAnimationControl control = stars.AddComponent<StarAnimationControl>();
		stars.AddComponent<Animation>().Play("StarBG");
		control.stars = new GameObject[3];
		for (int i = 0; i < 3; i++)
			Sound(control.stars[i] = Make("Star" + (i + 1), stars.transform, i - 1, 0, 0), "star");
		// The menu keeps what Host.Prefab returns for the stars, not the GetStars object itself.
		menu.getStars = Host.Prefab(stars);

		GameObject logo = Make("Logo");
		Logo l = logo.AddComponent<Logo>();
		l.fadein = 1;
		l.fadeout = 2;
		l.finishTime = 3;
		GUITexture logoTexture = Gui("Logo", Tex("logo"), new Rect(120, 280, 400, 400), null, logo);
		logoTexture.color = new Color(0.5f, 0.5f, 0.5f, 0);
	}

	static void TitleLevel()
	{
		// GUICamera is made by LogoLevel, so level 0 must have been built before this level.
		Camera cam = GameObject.Find("GUICamera").GetComponent<Camera>();
		GameObject titleObject = Make("Title");
		Title title = titleObject.AddComponent<Title>();
		title.GUICamera = cam;
		title.startButton = Texs("start", "normal", "pressed");
		title.start = Button("Start", title.startButton, new Rect(220, 180, 200, 80), cam, 3, titleObject.transform, out title.startBox);

		Reset reset = Make("Reset").AddComponent<Reset>();
		reset.reset = Gui("ResetButton", Tex("reset"), new Rect(20, 20, 100, 60), null, reset.gameObject);
		reset.reset.color = new Color(0.5f, 0, 0.5f, 1);

		GameObject label = Make("StartLabel", null, 2, -1, 5);
		label.AddComponent<TextMesh>().text = "TOUCH START";
		label.AddComponent<StartButtonVisiable>();

		GameObject background = Make("Background", null, 0.5f, 0.5f, 20);
		Gui("Background", Tex("title background"), new Rect(0, 0, 640, 960), null, background);
		background.AddComponent<Renderer>().material.mainTexture = Tex("clouds");
		StreamTexture stream = background.AddComponent<StreamTexture>();
		stream.xSpeed = 0.1f;
		stream.ySpeed = 0.05f;
		background.AddComponent<Scalable>();

		GameObject sign = Make("Sign", null, 0, 3, 10);
		sign.AddComponent<Renderer>().material.mainTexture = Tex("sign");
		LookAt look = sign.AddComponent<LookAt>();
		look.targetObject = cam.gameObject;
		look.yInvert = true;

		Make("Ads").AddComponent<AdON>();
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		// The parent is set before the position, so x, y and z are local to it; with a null parent
		// they are world coordinates.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static Texture2D Tex(string name) { return new Texture2D(name); }

	static Texture2D[] Texs(string name, params string[] states)
	{
		// Each name is the base and a state joined by a space, in the order given: Texs("sound",
		// "on", "off") gives "sound on" at 0 and "sound off" at 1.
		return System.Array.ConvertAll(states, s => Tex(name + " " + s));
	}

	static AudioSource Sound(GameObject go, string clip)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		return source;
	}

	// A GUITexture at the screen rectangle r, on its own object or on the one given.
	static GUITexture Gui(string name, Texture texture, Rect r, Transform parent = null, GameObject on = null)
	{
		// When on is given, name and parent are not used and the GUITexture goes on that object.
		GUITexture gui = (on ?? Make(name, parent)).AddComponent<GUITexture>();
		gui.texture = texture;
		gui.pixelInset = r;
		return gui;
	}

	// A button as the scenes make them: a GUITexture, and a box in front of the GUI camera at the same place on the screen, that the touch ray hits.
	static GUITexture Button(string name, Texture2D[] textures, Rect r, Camera cam, float depth, Transform parent, out GameObject box)
	{
		GUITexture gui = Gui(name, textures[0], r, parent);
		// The GUITexture starts hidden, showing textures[0]; the box's renderer shows the same
		// texture.
		gui.enabled = false;
		box = Make(name + "Box", parent);
		// The box centres on the rectangle's centre: for the Stop button (556, 876, 64, 64) that
		// is pixel (588, 908), turned into a point on the camera's plane and moved depth units
		// along +z.
		box.transform.position = cam.ScreenPointToRay(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0)).origin + new Vector3(0, 0, depth);
		// Host.scale turns pixels into world units, so the box covers the same screen area as the
		// rectangle, and it is 0.5 deep.
		box.transform.localScale = new Vector3(r.width * Host.scale, r.height * Host.scale, 0.5f);
		box.AddComponent<Collider>();
		box.AddComponent<Renderer>().material.mainTexture = textures[0];
		return gui;
	}

	static GameObject ParticlePrefab(string name)
	{
		GameObject particle = Make(name);
		particle.AddComponent<Renderer>().material.mainTexture = Tex(name);
		Sound(particle, name);
		particle.AddComponent<Particle>();
		return Host.Prefab(particle);
	}
}
