// The engine's part of the example, and of the tests: builds a menu's and a race's objects from the game's
// own classes, as the game's scenes hold them, with blank placeholder art and clips.
using System;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Creates a named object in the scene, sets its own active flag and then hangs it under
	/// parent; the flag is set before parenting, so an object made with active false is already
	/// inactive when it joins its parent.
	/// </summary>
	public static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		go.SetActive(active);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Each component gets its own fresh child object, named name, carrying only its transform and
	/// T.
	/// </summary>
	public static T Add<T>(string name, GameObject parent = null) where T : Component => Make(name, parent).AddComponent<T>();

	public static Texture2D[] Art(string name, int count)
	{
		// One blank 1×1 texture per index, named after that index, so Art("Skill", 4) gives Skill0
		// to Skill3 and a shown picture can be told apart by its name.
		var art = new Texture2D[count];
		for (int i = 0; i < count; i++) art[i] = new Texture2D(1, 1) { name = name + i };
		return art;
	}

	public static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>A GUITexture button of 100 pixels at a viewport point.</summary>
	public static GameObject Button(string name, float x = 0.5f, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		// The position is in viewport units and the inset is in pixels from there; reading
		// guiTexture also adds the GUITexture part to the new object.
		go.transform.position = new Vector3(x, 0.5f, 1);
		go.guiTexture.pixelInset = new Rect(-50, -50, 100, 100);
		return go;
	}

	public static void Click(GameObject button)
	{
		Vector3 p = button.transform.position;
		Rect r = button.guiTexture.pixelInset;
		// Clicks the middle of the button's square: at x 0.5 the screen x is 0.5 × width − 50 +
		// 50, half the width, which GUITexture.HitTest then finds inside the inset.
		StandIn.Click(new Vector2(p.x * Screen.width + r.x + r.width / 2, p.y * Screen.height + r.y + r.height / 2));
	}

	/// <summary>
	/// Steps are counted by rounding: Run(1) plays 10 steps of 0.1 s, and a length under half a
	/// step, such as Run(0.04), plays none.
	/// </summary>
	public static void Run(float seconds, float step = 0.1f) => StandIn.Run((int)Math.Round(seconds / step), step);

	/// <summary>The "_SoundManager", with a clip named after each of its clip fields.</summary>
	public static AudioSource Sounds()
	{
		var sounds = Add<SoundManager>("_SoundManager");
		// GetFields lists the public fields, and all of SoundManager's are AudioClips, so
		// ButtonClip gets a clip named "ButtonClip"; the sounds played can then be read by name
		// from the source's played list.
		foreach (FieldInfo f in typeof(SoundManager).GetFields()) f.SetValue(sounds, Clip(f.Name));
		return sounds.audio;
	}

	public static GUITexture Messages(string name, GameObject parent = null)
	{
		var messages = Add<ScreenMessages>(name, parent);
		messages.Display = messages.guiTexture;
		// Twenty-one textures, named from name0 to name20.
		messages.Messages = Art(name, 21);
		return messages.guiTexture;
	}

	/// <summary>The objects of a race scene, as GameManager, ShipController and the HUD find them.</summary>
	public sealed class Race
	{
		public GameManager manager;
		public ShipController ship;
		public CameraScript score;
		public AudioSource sounds;
		public GameObject controller, cameraObject, shipObject, countDown, reviveScreen, reviveButton, declineButton, skill01, startButton, pad, hazard;
		public GUIText timeLeft, distance;
		public GUITexture pointsMessage, distanceMessage, bestMessage;
	}

	public static Race BuildRace(Action<GameManager> configure = null)
	{
		var race = new Race();
		// The manager's object stays inactive while its fields are filled and configure runs, and
		// is switched on only after every setting is in place.
		GameObject managerObject = Make("_GameManager", active: false);
		GameManager manager = race.manager = managerObject.AddComponent<GameManager>();
		GameObject gui = Make("GUI");
		Make("TurnHUD", gui);
		var skill = Button("Skill01", 0.8f, gui).AddComponent<SkillHud>();
		skill.Skill = skill.guiTexture;
		skill.SkillIcon = Art("Skill", 4);
		skill.SkillOk = new Color32(255, 255, 255, 255);
		skill.SkillCharge = new Color32(64, 64, 64, 255);
		race.skill01 = skill.gameObject;
		Make("_BonusStart");
		Make("_MusicManager");
		race.sounds = Sounds();
		GameObject celebration = Make("Celebration");
		Messages("Messages", celebration);
		Make("NewSucces", celebration);

		race.controller = Make("Game_Controller");
		// The controller is tagged "Player", the tag that trigger scripts such as RingGate check
		// before counting a hit.
		race.controller.tag = "Player";
		race.controller.AddComponent<Collider>();
		race.controller.AddComponent<Rigidbody>();
		race.cameraObject = Make("MainCamera", race.controller);
		// Camera.main looks for an enabled camera on an object tagged "MainCamera"; the Camera
		// itself is added below, when the ship's MyCam is set.
		race.cameraObject.tag = "MainCamera";
		race.cameraObject.AddComponent<CameraRoll>();
		foreach (string name in new[] { "FX_Sparkle", "FX_Screen", "FX_Electric", "FX_SlowMotion" }) Make(name, race.cameraObject);
		race.shipObject = Make("Ship", race.controller);
		race.shipObject.AddComponent<ShipRoll>();
		race.ship = race.controller.AddComponent<ShipController>();
		race.ship.MyCam = race.cameraObject.AddComponent<Camera>();
		race.ship.Ship = race.shipObject;
		race.ship.ShipAnim = Make("ShipAnim", race.controller);
		race.ship.ShieldFX = Make("ShieldFX", race.controller);
		race.ship.ShieldMap = Art("Shield", 4);
		race.ship.SlowDebuff = Make("SlowDebuff", race.controller);
		var fx = race.controller.AddComponent<ShipFX>();
		fx.fxEngine = new[] { Make("Engine0", race.controller), Make("Engine1", race.controller), Make("Engine2", race.controller) };
		fx.fxSpeed = new[] { Make("Speed0", race.controller), Make("Speed1", race.controller), Make("Speed2", race.controller) };
		fx.Smoke = Make("Smoke", race.controller);
		fx.Flames = Make("Flames", race.controller);
		fx.FX_Explosion = StandIn.Prefab("Explosion").transform;

		manager.ShowTimeLeft = race.timeLeft = Make("TimeLeft", gui).guiText;
		manager.ShowDistance = race.distance = Make("Distance", gui).guiText;
		manager.Chrono = Make("Chrono", gui).guiTexture;
		manager.MessagePointsGUI = race.pointsMessage = Messages("PointsMessage", gui);
		manager.MessageDistanceGUI = race.distanceMessage = Messages("DistanceMessage", gui);
		manager.MessageGUI = race.bestMessage = Messages("BestMessage", gui);
		manager.CountDown = race.countDown = Make("CountDown", gui, false);
		manager.ReviveScreen = race.reviveScreen = Make("ReviveScreen", gui, false);
		// Revive at x 0.3 and Decline at x 0.7 are both children of the revive screen, since a
		// declining ReviveButton hides its transform.parent.
		var revive = Button("Revive", 0.3f, race.reviveScreen).AddComponent<ReviveButton>();
		revive.Revive = true;
		revive.LevelToLoad = "Race";
		race.reviveButton = revive.gameObject;
		race.declineButton = Button("Decline", 0.7f, race.reviveScreen);
		race.declineButton.AddComponent<ReviveButton>();
		GameObject hud = manager.HUDLoose = Make("HUDLoose", gui, false);
		race.score = hud.AddComponent<CameraScript>();
		// Each public GUIText field of CameraScript gets an active child named after the field,
		// and each GameObject field an inactive one, so Buttons stays hidden until the score
		// screen shows it, which the example waits for.
		foreach (FieldInfo f in typeof(CameraScript).GetFields())
			if (f.FieldType == typeof(GUIText)) f.SetValue(race.score, Make(f.Name, hud).guiText);
			else if (f.FieldType == typeof(GameObject)) f.SetValue(race.score, Make(f.Name, hud, false));
		race.score.Note = Make("Note", hud).guiTexture;
		race.score.TextureNote = Art("Note", 14);
		race.score.TimeOffset = 0.5f;
		manager.LooseMess = Make("LooseMess", gui, false);
		manager.Restart = Make("Restart", gui, false);
		manager.CountSound = Clip("Count");
		manager.GoSound = Clip("Go");
		manager.LooseSound = Clip("Loose");
		manager.MessageSound = Clip("Message");
		manager.CapDistance = Clip("CapDistance");
		// A time-based distance race with 20 seconds on the clock; configure may change any of
		// this before activation.
		manager.TimeBasedGame = manager.DistanceGame = true;
		manager.InitialTime = 20;
		configure?.Invoke(manager);
		managerObject.SetActive(true);

		race.pad = Make("SpeedWay");
		// The speed pad at z 60 and the hazard at z 250 lie on the ship's path; the example sends
		// their trigger and collision messages when the ship passes these z values.
		race.pad.transform.position = new Vector3(0, 0, 60);
		race.pad.AddComponent<SpeedWayBooster>();
		race.pad.AddComponent<SuccesSpeedWay>();
		race.hazard = Make("Hazard");
		race.hazard.transform.position = new Vector3(0, 0, 250);
		var repulse = race.hazard.AddComponent<ShipRepulse>();
		repulse.HitPrefab = StandIn.Prefab("Hit").transform;
		repulse.Impulse = 300;
		race.startButton = Button("StartButton");
		race.startButton.AddComponent<StartGame>();
		return race;
	}

	/// <summary>The objects of the menu scene, as HighScoreManager finds them.</summary>
	public sealed class Menu
	{
		public HighScoreManager manager;
		public AudioSource sounds;
		public GameObject home, missions, playButton;
	}

	public static Menu BuildMenu(bool free = false)
	{
		var menu = new Menu();
		// As in the race, the manager is activated only after its menus and texts are assigned;
		// the play button is added afterwards.
		GameObject managerObject = Make("_HighScoreManager", active: false);
		menu.manager = managerObject.AddComponent<HighScoreManager>();
		menu.manager.isFree = free;
		menu.manager.MenuHome = menu.home = Make("MenuHome", active: false);
		menu.manager.MenuMission = menu.missions = Make("MenuMission", active: false);
		menu.manager.HighScoreShow = Make("Record", menu.home).guiText;
		menu.manager.CashShow = Make("Cash", menu.home).guiText;
		Make("Music");
		Make("NewSucces", Make("Celebration"));
		menu.sounds = Sounds();
		managerObject.SetActive(true);
		var play = Button("Play", 0.5f, menu.home).AddComponent<TexteButtonSettings>();
		play.LevelToLoad = "Race";
		play.stats = true;
		menu.playButton = play.gameObject;
		return menu;
	}
}
