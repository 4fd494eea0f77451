/*
 * Drives the helicopter fire mission built by BuildHeli through Host's clock: intro, tutorials,
 * hose, rescue progress, running out of time, popups, level progress and the crash. Each test
 * advances time with Host.Run or Host.Frame and then checks what is active, what text shows and
 * what PlayerPrefs hold, so the times in the assertions bracket when each step happens.
 */
using UnityEngine;
using Xunit;

public class HeliTests : GameTest
{
	/// <summary>
	/// Counts live objects tagged GameOverUI, so a second game-over popup would show as 2.
	/// </summary>
	static int GameOvers { get { return GameObject.FindGameObjectsWithTag("GameOverUI").Length; } }

	static void HitUntil(WaterParticleCollision water, GameObject fire, SceneController sc, float rescued)
	{
		// Hits the fire until the rescue share reaches the target, capped at 6000 hits; if each
		// hit adds the 0.02 seen after the first, 5000 hits take it from 0 to 100.
		for (int i = 0; i < 6000 && sc.rescued < rescued; i++) water.SendMessage("OnParticleCollision", fire);
	}

	[Fact]
	public void Mission_TimelineTutorialsFireAndRescueToLevelComplete()
	{
		SceneController sc = BuildHeli(2);
		UIController ui = sc.uiController;
		CameraSwitcher cams = sc.cameraSwitcher.GetComponent<CameraSwitcher>();
		LevelMetaGamePlay meta = sc.levelMetas[1];
		Assert.Same(meta, sc.currentLevelsMeta);
		Assert.True(meta.gameObject.activeSelf && !sc.levelMetas[0].gameObject.activeSelf);
		Assert.Equal(120, sc.totalTime);
		// The loading panel closes between 1.95 and 2.05 s, and the play camera and start controls
		// appear between 4.95 and 5.05 s.
		Host.Run(1.95f);
		Assert.True(ui.loading.activeSelf);
		Host.Run(0.1f);
		Assert.False(ui.loading.activeSelf);
		Host.Run(2.9f);
		Assert.False(ui.startControlls[0].activeSelf);
		Host.Run(0.1f);
		Assert.True(!cams.firstCam.activeSelf && cams.playCam.activeSelf);
		Assert.True(ui.startControlls[0].activeSelf);
		Host.Frame();
		Assert.Equal("01:59", ui.gameTime.text);
		Host.Run(2);
		// Tutorial one opens two seconds into play and freezes time; time resumes only after the
		// second tutorial is closed.
		Assert.True(ui.tut1.activeSelf);
		Assert.Equal(0, Time.timeScale);
		ui.tutorial1pressed();
		Assert.True(!ui.tut1.activeSelf && ui.tut2.activeSelf);
		Assert.Equal(0, Time.timeScale);
		ui.tutorial2pressed();
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(ui.tutorialRoot);

		ParticleEmitter hose = GameObject.Find("Water").GetComponent<ParticleEmitter>();
		ui.FirePessed();
		Host.Frame();
		Assert.True(hose.emit);
		ui.FireReleased();
		Host.Frame();
		Assert.False(hose.emit);

		WaterParticleCollision water = hose.gameObject.AddComponent<WaterParticleCollision>();
		Host.Frame();
		GameObject fire = Tagged(Go("Flame"), "particle");
		water.SendMessage("OnParticleCollision", Go("Rock"));
		Assert.Equal(0, sc.rescued);
		water.SendMessage("OnParticleCollision", fire);
		Assert.Equal(0.02f, sc.rescued);
		HitUntil(water, fire, sc, 50);
		Assert.Equal("50 %", ui.rescuedPercentage.text);
		// At 50 % the big fire stops emitting and the middle one shows; at 80 % the middle one
		// stops and the small one starts; at 95 % the small one stops; only at 100 % does the
		// LevelComplete popup appear under the HUD.
		Assert.True(!meta.particles[0].enableEmission && meta.particles[1].gameObject.activeSelf && !meta.particles[2].gameObject.activeSelf);
		HitUntil(water, fire, sc, 80);
		Assert.True(!meta.particles[1].enableEmission && meta.particles[2].gameObject.activeSelf && meta.particles[2].enableEmission);
		HitUntil(water, fire, sc, 95);
		Assert.False(meta.particles[2].enableEmission);
		Assert.Null(GameObject.Find("LevelComplete(Clone)"));
		HitUntil(water, fire, sc, 100);
		Assert.Equal("100 %", ui.rescuedPercentage.text);
		Assert.Same(ui.transform, GameObject.Find("LevelComplete(Clone)").transform.parent);
	}

	[Fact]
	public void Mission_ClockRunsOut_GameOverOpensOnce_HomeLoadsMainMenu()
	{
		PlayerPrefs.SetInt("tut1", 1);
		PlayerPrefs.SetInt("tut2", 1);
		SceneController sc = BuildHeli(1);
		// With both tutorials marked as seen nothing pauses, so the 120 s clock plus the 5 s intro
		// run out between 124.9 and 125.1 s, opening one game over that a further second does not
		// repeat.
		Host.Run(124.9f);
		Assert.Equal(0, GameOvers);
		Host.Run(0.2f);
		Assert.Equal(1, GameOvers);
		Assert.Equal(" 00:00", sc.uiController.gameTime.text);
		Host.Run(1);
		Assert.Equal(1, GameOvers);
		Time.timeScale = 0;
		GameObject.FindWithTag("GameOverUI").GetComponent<GameOverUIController>().Home();
		Host.Frame();
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(125.4f, "02:05")]
	[InlineData(45f, " 00:45")]
	[InlineData(7.9f, " 00:07")]
	public void Clock_ShowsMinutesAndSeconds(float left, string shown)
	{
		UIController ui = Panel("HUD").AddComponent<UIController>();
		ui.gameTime = Label();
		SceneController sc = Panel("SceneController").AddComponent<SceneController>();
		sc.uiController = ui;
		sc.remainingTime = left;
		// The cases show seconds truncated, with 7.9 shown as 07, and a leading space on the two
		// values under a minute.
		sc.showTime();
		Assert.Equal(shown, ui.gameTime.text);
	}

	[Fact]
	public void Popups_PauseResume_LevelCompleteBonusUnlockAndNext()
	{
		PlayerPrefs.SetInt("CurrentLevel", 3);
		SceneController sc = BuildHeli(3);
		Host.Prefab("PauseUI", () => Go("PauseUI").AddComponent<BaseUI>().gameObject);
		Host.Frame();
		sc.uiController.PauseClicked();
		Assert.Equal(0, Time.timeScale);
		GameObject pause = GameObject.Find("PauseUI(Clone)");
		Assert.Same(sc.uiController.transform, pause.transform.parent);
		pause.GetComponent<BaseUI>().Resume();
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("PauseUI(Clone)"));
		// A remaining time of 12.6 s rounds to a time bonus of 13, which is added to the 1500
		// bonus for 1513 total points; completing level 3 while it is the furthest raises
		// CurrentLevel to 4.
		sc.remainingTime = 12.6f;
		sc.uiController.ShowLevelCompleteUI();
		Host.Frame();
		LevelCompleteUi done = GameObject.Find("LevelComplete(Clone)").GetComponent<LevelCompleteUi>();
		Assert.Equal("1500", done.bonus.text);
		Assert.Equal("13", done.timeBonus.text);
		Assert.Equal(1513, PlayerPrefs.GetInt("totalPoints"));
		Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevel"));
		done.NextPressed();
		Host.Frame();
		Assert.Equal(4, gc.SelectedLevel);
		Assert.Equal(new[] { Application.loadedLevelName }, Host.Loads);
	}

	// The furthest level reached opens the next one only when it is the level just completed;
	// ten levels make a mission.
	[Theory]
	[InlineData(-1, 1, 1, 2)]
	[InlineData(3, 3, 1, 4)]
	[InlineData(3, 2, 1, 3)]
	[InlineData(10, 10, 1, 11)]
	[InlineData(11, 5, 2, 11)]
	[InlineData(21, 21, 3, 22)]
	public void Progress_UnlocksTheNextLevelOnlyFromTheFurthest(int furthest, int completed, int missions, int furthestAfter)
	{
		// -1 leaves CurrentLevel unsaved, which counts as level 1, so completing level 1 gives 2;
		// at 11, completing level 5 leaves 11 unchanged.
		if (furthest > 0) PlayerPrefs.SetInt("CurrentLevel", furthest);
		Assert.Equal(missions, gc.getUnlockedMissions());
		gc.SelectedLevel = completed;
		gc.UnlockNextStage();
		Assert.Equal(furthestAfter, gc.getUnlockedLevels());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Crash_PushesDetachesTheRotorAndEndsOnce(bool ground)
	{
		PlayerPrefs.SetInt("tut1", 1);
		PlayerPrefs.SetInt("tut2", 1);
		SceneController sc = BuildHeli(1);
		HeliController heli = UnityEngine.Object.FindObjectOfType<HeliController>();
		RandomForce crash = heli.gameObject.AddComponent<RandomForce>();
		crash.rotor = Go("Rotor");
		crash.rotor.transform.parent = heli.transform;
		crash.rotor2 = Go("TailRotor");
		crash.fireParticle = Panel("Flames");
		crash.destroyerParticle = Panel("Debris");
		crash.blast = new AudioClip();
		// The 5.1 s wait gets past the intro; destroy then pushes the helicopter along positive x
		// within one frame.
		Host.Run(5.1f);
		heli.destroy = true;
		Host.Frame();
		Assert.True(heli.rigidbody.velocity.x > 0);
		heli.destroy = false;
		heli.rigidbody.velocity = Vector3.zero;
		// After AddForce the controls hide at once; the rotor leaves the body between 2.9 and 3.0
		// s while fire and debris show, and both rotors are hidden a second later.
		heli.SendMessage("AddForce");
		Host.Frame();
		Assert.False(sc.uiController.gameOverHideControls[0].activeSelf);
		Assert.True(heli.rigidbody.velocity.magnitude > 0);
		Host.Run(2.9f);
		Assert.Same(heli.transform, crash.rotor.transform.parent);
		Host.Run(0.1f);
		Assert.Null(crash.rotor.transform.parent);
		Assert.True(crash.fireParticle.activeSelf && crash.destroyerParticle.activeSelf);
		Host.Run(1);
		Assert.False(crash.rotor.activeSelf || crash.rotor2.activeSelf);
		if (ground) heli.SendMessage("OnCollisionEnter", new Collision(Tagged(Go("Ground"), "Ground")));
		Assert.Same(ground ? crash.blast : null, heli.audio.played);
		// Counting from AddForce, game over opens between 8.2 and 8.4 s after a ground hit at 4 s,
		// and between 9.9 and 10.1 s without one; a later ground hit opens no second popup.
		Host.Run(ground ? 4.2f : 5.9f);
		Assert.Equal(0, GameOvers);
		Host.Run(0.2f);
		Assert.Equal(1, GameOvers);
		heli.SendMessage("OnCollisionEnter", new Collision(Tagged(Go("Ground"), "Ground")));
		Host.Run(6);
		Assert.Equal(1, GameOvers);
	}
}
