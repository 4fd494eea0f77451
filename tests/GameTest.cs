/*
 * Gives every test the same start and end: the constructor resets Host and adds a GameController
 * to SingletonManager's object, and Dispose fails the test if Host recorded any error. Go, Panel
 * and Panels create active or inactive objects with given components and tags. BuildRace, Finish
 * and BuildHeli assemble whole scenes from them and return the pieces a test drives. Tests run one
 * at a time because they all work through static state such as Host, PlayerPrefs and
 * Time.timeScale, which parallel runs would mix.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine and builds the scene objects its job needs, as Unity would
// from the scene; no script may have thrown or logged an error by the end.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// The GameController the constructor adds; tests read and set its level and mission fields
	/// directly.
	/// </summary>
	protected GameController gc;

	protected GameTest()
	{
		// Host is reset before the controller is added, so the controller belongs to the state
		// this test starts from.
		Host.Reset();
		gc = SingletonManager.gameObject.AddComponent<GameController>();
	}

	/// <summary>
	/// xUnit calls Dispose after every test, so an error logged by any script during the test fails
	/// it here even when the test's own assertions passed.
	/// </summary>
	public void Dispose() { Assert.Empty(Host.Errors); }

	protected static GameObject Go(string name, params Type[] types)
	{
		GameObject g = new GameObject(name);
		foreach (Type t in types) g.AddComponent(t);
		return g;
	}

	protected static GameObject Panel(string name, params Type[] types)
	{
		GameObject g = new GameObject(name);
		// The object is made inactive before any component is added, so fields can be wired first
		// and the object switched on later, as BuildHeli does with its SceneController root.
		g.SetActive(false);
		foreach (Type t in types) g.AddComponent(t);
		return g;
	}

	protected static GameObject[] Panels(string name, int count, string tag = "Untagged")
	{
		// Names run from name+0 to name+(count-1); for example, Panels("Tip", 8) gives Tip0 to
		// Tip7, all inactive and sharing one tag.
		return Enumerable.Range(0, count).Select(i => { GameObject g = Panel(name + i); g.tag = tag; return g; }).ToArray();
	}

	protected static UILabel Label(string name = "Label") { return Go(name).AddComponent<UILabel>(); }

	protected static GameObject Tagged(GameObject g, string tag) { g.tag = tag; return g; }

	/// <summary>
	/// Passes the other object's Collider, so that object needs one; the car bodies carry a
	/// BoxCollider for this.
	/// </summary>
	protected static void Trigger(Component target, GameObject other) { target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); }

	/// <summary>
	/// The last scene name Host loaded, or null while nothing has been loaded, which tests use to
	/// check that no scene change has happened yet.
	/// </summary>
	protected static string Scene { get { return Host.Loads.LastOrDefault(); } }

	protected class Race
	{
		public GameManager gm;
		public NGUI_inGameController ui;
		public GameObject cam, gas, hud, dialog;
		public GameObject Car { get { return ui.Car; } }
	}

	// The race scene: camera, pedals, HUD, the car bodies, the level objects, GameManager and the
	// NGUI root, in the order the scene's Start calls need them.
	protected static Race BuildRace(string scene = "Level")
	{
		Host.Open(scene);
		// Only fills in the car choice when none is saved, so a test can pick a car before
		// building.
		if (!PlayerPrefs.HasKey("Car")) PlayerPrefs.SetInt("Car", 1);
		Race r = new Race();
		r.cam = Tagged(Go("Main Camera", typeof(AudioListener), typeof(MotionBlur)), "MainCamera");
		r.gas = Go("GasPedal", typeof(GUITexture));
		Go("HandBrake", typeof(GUITexture));
		r.hud = Go("InGame_GUI");
		Go("Fuel", typeof(UISlider));
		Go("NitroFuel", typeof(UISlider));
		Go("Gear_Reverse");
		Go("Gear_Forward");
		Go("Nitro");
		Go("Arrow", typeof(UISprite), typeof(Animation));
		r.dialog = Panel("GameOver_Dialouge");
		Go("GameOverCollider").AddComponent<CarFall_GameOver>().GameOver_Dialouge = r.dialog;
		r.gm = Go("GameManager", typeof(AudioSource)).AddComponent<GameManager>();
		r.gm.GameTime = new GUIStyle();
		r.gm.GameOver_Dialouge = r.dialog;
		r.gm.RemainingTime = new AudioClip();
		// Four inactive bodies, Car1 to Car4, all tagged Player.
		r.gm.CarBody = Enumerable.Range(1, 4).Select(n => Tagged(Panel("Car" + n, typeof(Rigidbody), typeof(BoxCollider), typeof(CarControllerV2), typeof(CarBooster)), "Player")).ToArray();
		r.gm.Levels = Panels("Level", 30, "Level");
		r.gm.Cams = new[] { Go("Cam0", typeof(Camera)), Panel("Cam1"), Panel("Cam2"), Panel("Cam3") };
		r.gm.Tutorial_Level = Panel("TutorialTrack");
		r.gm.Building_1 = Go("Building");
		r.ui = Go("UI Root", typeof(AudioSource)).AddComponent<NGUI_inGameController>();
		r.ui.StartingTime = Go("Countdown", typeof(UILabel));
		r.ui.Pause = Panel("PausePanel");
		r.ui.TapNitro = Panel("TapNitro");
		r.ui.EmptyNitro = Panel("EmptyNitro");
		r.ui.ChooseControl = Panel("ChooseControl");
		r.ui.Back = Panel("Back");
		r.ui.CoinsEarned = Panel("CoinsEarned");
		r.ui.Boostflare = Panel("Boostflare");
		r.ui.Bannner = Panels("Banner", 20);
		r.ui.Tips = Panels("Tip", 8);
		// Looks the collider up by the name given above, so the two names must match.
		r.ui.GameOver_Collider = GameObject.Find("GameOverCollider");
		return r;
	}

	// The race's finish line and its results dialog.
	protected static Game_Completed Finish()
	{
		GameObject dialog = Panel("GameComplete");
		foreach (string n in new[] { "Fuel_Remaining", "Coins", "Score" })
			Go(n).AddComponent<UILabel>().transform.parent = dialog.transform;
		Game_Completed finish = Go("Finish", typeof(AudioSource), typeof(MeshCollider), typeof(BoxCollider)).AddComponent<Game_Completed>();
		finish.GameComplete_Dialouge = dialog;
		return finish;
	}

	// The helicopter mission: the helicopter with its hose, the HUD, one LevelMetaGamePlay per level
	// (two minutes each), the camera switcher and the SceneController, woken once all is wired.
	protected SceneController BuildHeli(int level)
	{
		gc.SelectedLevel = level;
		HeliController heli = Go("Heli", typeof(AudioSource), typeof(Rigidbody)).AddComponent<HeliController>();
		heli.hose = Go("Hose").AddComponent<HoseController>();
		heli.hose.emiiters = new[] { Go("Water").AddComponent<ParticleEmitter>() };
		heli.arrow = Go("Arrow").transform;
		UIController ui = Go("HUD", typeof(AudioSource)).AddComponent<UIController>();
		ui.gameTime = Label("Clock");
		ui.rescuedPercentage = Label("Rescued");
		ui.loading = Go("Loading");
		ui.tut1 = Panel("Tut1");
		ui.tut2 = Panel("Tut2");
		ui.tutorialRoot = Panel("Tutorials");
		ui.easyTouch = Go("EasyTouch");
		ui.startControlls = new[] { Go("Fire") };
		ui.gameOverHideControls = new[] { Go("Joystick") };
		CameraSwitcher cams = Go("CameraSwitcher").AddComponent<CameraSwitcher>();
		cams.firstCam = Go("IntroCam");
		cams.playCam = Panel("PlayCam");
		GameObject root = Panel("SceneController");
		SceneController sc = root.AddComponent<SceneController>();
		sc.uiController = ui;
		sc.cameraSwitcher = cams.gameObject;
		sc.firstCam = cams.firstCam;
		sc.levelMetas = Enumerable.Range(1, level).Select(n =>
		{
			LevelMetaGamePlay meta = Panel("LevelMeta" + n).AddComponent<LevelMetaGamePlay>();
			meta.firstcamTransform = Go("CamSpot" + n).transform;
			meta.target = Go("Target" + n).transform;
			meta.particles = new[] { Go("FireBig"), Panel("FireMid"), Panel("FireSmall") }.Select(p => p.AddComponent<ParticleSystem>()).ToArray();
			meta.levelTime = 2;
			return meta;
		}).ToArray();
		Host.Prefab("LevelComplete", () => { LevelCompleteUi l = Go("LevelComplete").AddComponent<LevelCompleteUi>(); l.bonus = Label(); l.timeBonus = Label(); return l.gameObject; });
		Host.Prefab("GameOver", () => Tagged(Go("GameOver"), "GameOverUI").AddComponent<GameOverUIController>().gameObject);
		root.SetActive(true);
		return sc;
	}
}
