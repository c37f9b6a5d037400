/*
 * Drives the whole game through a scripted host and checks what it leaves behind. Each test sends
 * Program.Run text commands, such as "send Object method args", "wait seconds" and "key Name",
 * then inspects scene objects, PlayerPrefs, Time.timeScale and the lines logged to Console.
 * Console.Out, EngineHost, PlayerPrefs and the time scale are process-wide, so the assembly
 * attribute turns off parallel test runs. Otherwise one test's output or state would leak into
 * another's assertions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program as the example does (scene 0 loaded) and drives it with its commands.
public class GameTests : IDisposable
{
	/// <summary>
	/// Collects every Console line the game and host write. Log and Lines read it back.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// Holds the writer that was current before redirection, so Dispose can put it back.
	/// </summary>
	readonly TextWriter console = Console.Out;

	/// <summary>
	/// xUnit builds a new instance for every test, so each test starts from a fresh program at
	/// scene 0.
	/// </summary>
	public GameTests()
	{
		// Redirection comes before Reset and Start so that start-up lines, such as the ad SDK init
		// and splash, are captured in Log.
		Console.SetOut(output);
		EngineHost.Reset();
		Program.Start();
	}

	/// <summary>
	/// Restores the real Console writer; without this, later tests would write into a disposed
	/// buffer.
	/// </summary>
	public void Dispose() => Console.SetOut(console);

	string Log => output.ToString();
	/// <summary>
	/// Counts exact whole-line matches only; a line with extra text around the expected words is
	/// not counted.
	/// </summary>
	int Lines(string line) => Log.Split('\n').Count(l => l == line);
	static void Run(params string[] commands) { foreach (var command in commands) Program.Run(command); }
	/// <summary>
	/// GameObject.Find returns only active objects, so this doubles as an "is it shown" check.
	/// </summary>
	static bool Active(string name) => GameObject.Find(name) != null;
	/// <summary>
	/// Unlike Active, this searches every object the host knows, including inactive ones. First
	/// throws if no object has the name.
	/// </summary>
	static GameObject Find(string name) => EngineHost.Objects.First(o => o.name == name);
	static T Get<T>(string name) => Find(name).GetComponent<T>();
	/// <summary>
	/// Reads the first child of each of the panel's first ten children; true means that level's
	/// lock icon is showing.
	/// </summary>
	static bool[] Locks() => Enumerable.Range(0, 10).Select(i => Find("LevelSelectionPanel").transform.GetChild(i).GetChild(0).gameObject.activeSelf).ToArray();
	static AudioSource ButtonSource => Get<SoundManager>("SoundManager").generalButtonAudioSource;
	/// <summary>
	/// Positions or directions within 0.05 of each other count as equal, which absorbs frame-step
	/// drift.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.05f, $"{expected} != {actual}");

	/// <summary>
	/// Opens level selection, sets the level, presses Next, then waits 0.2 s so the gameplay scene
	/// has loaded before the test looks at it.
	/// </summary>
	static void Play(int level) =>
		Run("send MainMenuManager play", "send MainMenuManager currentLevelNo " + level, "send MainMenuManager Next", "wait 0.2");

	// The order in which the object walks the points within reach of it, frame by frame.
	static List<int> Visits(Transform walker, GameObject[] points, float reach, float seconds)
	{
		// Indexes into points, in the order the walker reached them.
		var visits = new List<int>();
		// Runs seconds * 30 steps of Program.Frame each; for example, 8 seconds gives 240 steps.
		for (int frame = 0; frame < seconds * 30; frame++)
		{
			Program.Wait(Program.Frame);
			// Takes the first point within reach, or -1 when the walker is between points.
			int near = Array.FindIndex(points, p => Vector3.Distance(p.transform.position, walker.position) <= reach);
			// Records a point only when it differs from the last one recorded. Lingering near a
			// point for many frames therefore counts once.
			if (near >= 0 && (visits.Count == 0 || visits[^1] != near)) visits.Add(near);
		}
		return visits;
	}

	[Fact]
	public void StartUpPicksTheIgProfileAndStartsTheAdSdkBeforeItsSplash()
	{
		// Start-up must already have stored the "IG" profile under UserPref, without any command
		// from the test.
		Assert.Equal("IG", PlayerPrefs.GetString("UserPref"));
		Assert.EndsWith("Studio+Six", UserPreferences.moreAppsLink);
		Assert.EndsWith("studiosix.game", UserPreferences.rateUsLink);
		Assert.Equal("YOUR_ADCOLONY_APP_ID", UserPreferences.adcolonyAppId);
		// The SDK's init and splash lines must be adjacent and in this order.
		Assert.Contains("StartApp init\nStartApp showSplash\n", Log);
	}

	[Fact]
	public void FinishingTheLastLevelHoldsTotalLevelsAtTenAndOpensLevelSelectionUnlocked()
	{
		// Level 10 is the last of the ten levels.
		Play(10);
		Run("send GamePlaymanager levelComplete", "send GamePlayUI next", "wait 0.1");
		// Completing the last level leaves the total at 10 rather than raising it to 11.
		Assert.Equal(10, PlayerPrefs.GetInt("totallevels"));
		Assert.True(Active("LevelSelectionPanel"));
		Assert.False(Active("MainMenuPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("levelselection"));
		// With the total at ten, no lock icon is shown.
		Assert.All(Locks(), Assert.False);
	}

	[Fact]
	public void PlayOpensLevelSelectionAndBackClosesIt()
	{
		Run("send MainMenuManager play");
		Assert.True(Active("LevelSelectionPanel"));
		Assert.False(Active("MainMenuPanel"));
		Run("send MainMenuManager backLevelSelection");
		Assert.False(Active("LevelSelectionPanel"));
		Assert.True(Active("MainMenuPanel"));
	}

	[Fact]
	public void NextLoadsTheChosenLevelThroughTheLoadingPanel()
	{
		Play(4);
		Assert.Equal(4, PlayerPrefs.GetInt("levelno"));
		// The gameplay scene is scene 1, and it loads exactly once for one Play.
		Assert.Equal(1, Lines("Scene 1 loaded"));
		Assert.True(Active("Level4"));
		Assert.False(Active("Level1"));
	}

	[Fact]
	public void NextWithNoLevelChosenPlaysLevelOne()
	{
		// No currentLevelNo is sent, so the chosen level falls back to 1.
		Run("send MainMenuManager Next", "wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("levelno"));
		Assert.True(Active("Level1"));
	}

	[Fact]
	public void GarageScrollsThroughTheVehiclesAndSelectsOne()
	{
		Run("send MainMenuManager goToItems");
		Assert.True(Active("GaragePanel"));
		Assert.False(Active("MainMenuPanel"));
		var bar = Get<Scrollbar>("Scrollbar");
		var steps = new[] { "nextItem", "nextItem", "nextItem", "previousItem", "previousItem", "previousItem" };
		// The bar moves in steps of 0.5 and clamps at both ends: 0 to 0.5 to 1, then stays at 1,
		// and back from 0.5 to 0, where it stays.
		Assert.Equal(new[] { 0.5f, 1, 1, 0.5f, 0, 0 }, steps.Select(step => { Run("send MainMenuManager " + step); return bar.value; }));
		Run("send MainMenuManager selectItem", "send MainMenuManager backItemSelection");
		// The bar ends back at 0 when selectItem is sent, and vehicle 0 is the one logged.
		Assert.Equal(1, Lines("Selected vehicle number is: 0"));
		Assert.True(Active("MainMenuPanel"));
		Assert.False(Active("GaragePanel"));
	}

	[Fact]
	public void MoreAppsAndRateUsOpenTheProfilesLinks()
	{
		Run("send MainMenuManager moreAps", "send MainMenuManager rateUS");
		Play(1);
		Run("send GamePlayUI rateUS");
		Assert.Equal(1, Lines("OpenURL " + UserPreferences.moreAppsLink));
		// The rate link opens twice, once from the main menu and once from the gameplay UI.
		Assert.Equal(2, Lines("OpenURL https://play.google.com/store/apps/details?id=com.example.studiosix.game"));
	}

	[Fact]
	public void RestoreAndRemoveAdsPrintTheirWordWithTheButtonSound()
	{
		foreach (var word in new[] { "restore", "removeAds" })
		{
			// Clears the last played clip so the check sees only the sound from this command.
			ButtonSource.played = null;
			Run("send MainMenuManager " + word);
			Assert.Equal(1, Lines(word));
			Assert.Equal("button", ButtonSource.played?.name);
		}
	}

	[Fact]
	public void BackKeyOpensTheExitPanelWhereNoClosesItAndYesQuits()
	{
		Run("key Escape");
		Assert.True(Active("ExitPanel"));
		Run("send MainMenuManager no");
		Assert.False(Active("ExitPanel"));
		// "no" only hides the panel; the quit request comes from "yes" alone.
		Assert.False(EngineHost.quitRequested);
		Run("send MainMenuManager yes");
		Assert.True(EngineHost.quitRequested);
	}

	[Theory]
	[InlineData(1, 1, 1)]
	[InlineData(2, 2, 2)]
	[InlineData(3, 0, 1)]
	[InlineData(4, 0, 2)]
	[InlineData(5, 3, 3)]
	[InlineData(6, 0, 2)]
	[InlineData(7, 4, 4)]
	[InlineData(8, 0, 2)]
	[InlineData(9, 5, 4)]
	[InlineData(10, 0, 2)]
	public void EachLevelIsSetUpOnFootAtItsSpawnPointOrByCar(int level, int spawn, int enemyLimit)
	{
		Play(level);
		// Spawn 0 in the data marks a level that starts in the car. For example, level 5 uses
		// Spawn3 on foot with an enemy limit of 3, while level 4 starts by car with a limit of 2.
		bool byCar = spawn == 0;
		var camera = Find("Main Camera");
		// Exactly one of Level1 to Level10 is active, and it is the one played.
		Assert.Equal(new[] { "Level" + level }, Enumerable.Range(1, 10).Select(i => "Level" + i).Where(Active));
		Assert.Equal(enemyLimit, Get<LevelsManager>("LevelsManager").enemyLimit);
		Assert.All(Find("Level" + level).GetComponentsInChildren<bl_MiniMapItem>(), icon => Assert.True(icon.enabled));
		Assert.Equal(!byCar, Active("Character"));
		Assert.Equal(!byCar, Active("PlayerCharacterPanel"));
		Assert.Equal(!byCar, camera.GetComponent<v3rdPersonCamera>().enabled);
		Assert.Equal(!byCar, camera.GetComponent<vLockOnTargetControl>().enabled);
		// The on-foot cameras and the vehicle camera are switched as opposite pairs.
		Assert.Equal(byCar, camera.GetComponent<EVP.VehicleCameraController>().enabled);
		Assert.Equal(byCar, Active("PlayerCar"));
		Assert.Equal(byCar, Active("PlayerCarPanel"));
		Assert.Equal(byCar ? "PlayerCar" : "Character", Get<bl_MiniMap>("MiniMap").m_Target.name);
		// Only a level started on foot has a spawn point to check against.
		if (!byCar) Near(Find("Spawn" + spawn).transform.position, Find("Character").transform.position);
	}

	[Fact]
	public void TheLevelIsSetUpWhenTheGameManagerStartsAfterTheLevelsManager()
	{
		// The engine promises no Start order between scripts: here the game manager's comes a frame later.
		EngineHost.RegisterScene(1, () => { Program.BuildGameplay(); Get<GamePlaymanager>("GamePlaymanager").enabled = false; });
		Play(2);
		Get<GamePlaymanager>("GamePlaymanager").enabled = true;
		Run("wait 0.1");
		// The character still reaches Spawn2, so level setup does not rely on the game manager
		// starting first.
		Near(Find("Spawn2").transform.position, Find("Character").transform.position);
	}

	[Fact]
	public void ObjectiveTypesALetterEachTenthOfASecondUntilSkipped()
	{
		Play(1);
		var text = Get<Text>("ObjectiveText");
		string typed = text.text;
		// One second at a letter per 0.1 s adds 10 characters.
		Run("wait 1");
		// The text only grows from its earlier value, so letters are appended and never rewritten.
		Assert.StartsWith(typed, text.text);
		Assert.Equal(typed.Length + 10, text.text.Length);
		var source = Get<SoundManager>("SoundManager").soundManagerAudioSource;
		Assert.Equal("typewriter", source.played?.name);
		Assert.Equal(0.5f, source.volume);
		Run("send GamePlayUI skipObjective");
		Assert.False(Active("ObjectivePanel"));
		Assert.True(Active("Timer"));
	}

	[Fact]
	public void TimerCountsDownRollsOverTheMinuteAndFailsAtZero()
	{
		Play(1);
		var text = Get<Text>("Timer");
		Run("send GamePlayUI skipObjective", "wait 1");
		// The timer starts at 1:30. Seconds are not zero-padded, which is why the expected text is
		// "1:0" and not "1:00".
		Assert.Equal("1:29", text.text);
		Run("wait 29");
		Assert.Equal("1:0", text.text);
		Run("wait 1");
		Assert.Equal("0:59", text.text);
		// 1:29 minus 29, then 1, then 58 seconds leaves 0:1, and the level has not yet failed.
		Run("wait 58");
		Assert.False(Active("FailPanel"));
		Run("wait 1");
		// Ninety seconds after skipping, the timer reaches 0:0 and the fail panel opens on the
		// same second.
		Assert.Equal("0:0", text.text);
		Assert.True(Active("FailPanel"));
	}

	[Fact]
	public void LevelFailShowsThePanelOnceCallsTheInterstitialFreezesAndRestarts()
	{
		Play(2);
		// Failing twice still shows the panel and calls the interstitial only once.
		Run("send GamePlaymanager levelFail", "send GamePlaymanager levelFail");
		Assert.True(Active("FailPanel"));
		Assert.Equal(1, Lines("Android currentActivity.chaping()"));
		Run("wait 2.9");
		Assert.Equal(1, Time.timeScale);
		Run("wait 0.2");
		// The freeze lands about 3 s after failing: time is still normal at 2.9 s and nearly
		// stopped by 3.1 s.
		Assert.Equal(0.000001f, Time.timeScale);
		Run("send GamePlayUI levelFailRestart", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		// The first load came from Play; restarting loads scene 1 a second time and puts time back
		// to 1.
		Assert.Equal(2, Lines("Scene 1 loaded"));
		Assert.False(Active("FailPanel"));
		Assert.True(Active("Level2"));
	}

	[Fact]
	public void LevelCompleteAdvancesAndNextUnlocksTheNewLevel()
	{
		Play(4);
		// The second levelComplete does not advance the level again; 4 becomes 5 only once.
		Run("send GamePlaymanager levelComplete", "send GamePlaymanager levelComplete");
		Assert.True(Active("SuccessPanel"));
		Assert.Equal(5, PlayerPrefs.GetInt("levelno"));
		Assert.Equal(5, PlayerPrefs.GetInt("totallevels"));
		Run("send GamePlayUI next", "wait 0.1");
		Assert.True(Active("LevelSelectionPanel"));
		// With five levels done, only levels 6 to 10 show a lock.
		Assert.Equal(Enumerable.Range(1, 10).Select(i => i > 5), Locks());
	}

	[Fact]
	public void ReplayingAnEarlierLevelNeverLowersProgressAndRestartReplaysIt()
	{
		PlayerPrefs.SetInt("totallevels", 7);
		Play(3);
		Run("send GamePlaymanager levelComplete");
		Assert.Equal(4, PlayerPrefs.GetInt("levelno"));
		// Completing level 3 with 7 already reached gives a levelno of 4, while the total keeps
		// the higher value.
		Assert.Equal(7, PlayerPrefs.GetInt("totallevels"));
		Run("send GamePlayUI levelCompRestart", "wait 0.1");
		// Restarting from the success panel steps levelno back to the level just played.
		Assert.Equal(3, PlayerPrefs.GetInt("levelno"));
		Assert.True(Active("Level3"));
		Assert.False(Active("SuccessPanel"));
		Run("send GamePlaymanager levelComplete", "send GamePlayUI levelEndMainMenu", "wait 0.1");
		Assert.True(Active("MainMenuPanel"));
		// Scene 0 loads once at start-up and once more from the end menu.
		Assert.Equal(2, Lines("Scene 0 loaded"));
	}

	[Fact]
	public void PauseStopsTimeUntilResumeRestartOrMainMenu()
	{
		Play(1);
		var enemy = Find("Enemy").transform;
		Run("send GamePlayUI pause");
		var position = enemy.position;
		Run("wait 1");
		// While paused, the enemy stays put for a full second.
		Near(position, enemy.position);
		Assert.True(Active("PausePanel"));
		Run("send GamePlayUI resume", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("PausePanel"));
		// After resume, the enemy moves again within half a second.
		Assert.NotEqual(position, enemy.position);
		Run("send GamePlayUI pause", "send GamePlayUI pauseRestart", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Lines("Scene 1 loaded"));
		Run("send GamePlayUI pause", "send GamePlayUI pauseMainMenu", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("MainMenuPanel"));
	}

	[Fact]
	public void PromotionButtonsPlayTheButtonSound()
	{
		Play(1);
		// Finds the promotion buttons by reflection over the public methods of GamePlayUI; a
		// rename or a new one changes the count of 8.
		var promotions = typeof(GamePlayUI).GetMethods().Where(m => m.Name.StartsWith("promotion")).ToList();
		Assert.Equal(8, promotions.Count);
		foreach (var promotion in promotions)
		{
			ButtonSource.played = null;
			Run("send GamePlayUI " + promotion.Name);
			Assert.Equal("button", ButtonSource.played?.name);
		}
	}

	[Fact]
	public void TeleporterPutsThePlayerBackOnFootAtTheCar()
	{
		Play(3);
		var car = Find("PlayerCar").transform.position;
		// The teleporter and its icon are captured first because the trigger destroys the object.
		var teleporter = Find("teleporter");
		var icon = teleporter.GetComponent<bl_MiniMapItem>();
		var camera = Find("Main Camera");
		Run("send PlayerCar OnTriggerEnter teleporter", "wait 0.1");
		Assert.True(Active("Character"));
		Near(car, Find("Character").transform.position);
		Assert.True(camera.GetComponent<v3rdPersonCamera>().enabled);
		Assert.True(camera.GetComponent<vLockOnTargetControl>().enabled);
		Assert.False(camera.GetComponent<EVP.VehicleCameraController>().enabled);
		// Switching to on foot also starts the camera fade-in.
		Assert.True(camera.GetComponent<CameraFade>().fadingIn);
		Assert.True(Active("PlayerCharacterPanel"));
		Assert.False(Active("PlayerCarPanel"));
		Assert.False(Active("PlayerCar"));
		Assert.Equal("Character", Get<bl_MiniMap>("MiniMap").m_Target.name);
		Assert.True(icon.hidden);
		// Unity's overloaded equality reports a destroyed object as null, which is what this
		// checks.
		Assert.True(teleporter == null);
		Assert.True(Active("Arrival"));
	}

	[Fact]
	public void EnemyCarAimsAtThePlayerCarAndShootsWhileItIsInRange()
	{
		Play(3);
		var car = Find("PlayerCar").transform;
		var gun = Find("Gun").transform;
		// Moves the player car so the gun has to turn to face its new position.
		car.position = new Vector3(10, 0, 5);
		Run("wait 0.1");
		Near((car.position - gun.position).normalized, gun.rotation * Vector3.forward);
		var launcher = gun.GetComponent<WeaponLauncher>();
		Assert.Equal(0, launcher.shots);
		Run("send EnemyCar OnTriggerEnter PlayerCar", "wait 0.5");
		// Half a second in range gives 15 shots.
		Assert.Equal(15, launcher.shots);
		Run("send EnemyCar OnTriggerExit PlayerCar", "wait 0.5");
		// After the car leaves range, no further shots are fired, so the count stays at 15.
		Assert.Equal(15, launcher.shots);
	}

	[Fact]
	public void EnemyShootingIgnoresOtherTagsAndADisabledComponent()
	{
		Play(3);
		var shooting = Get<EnemyShooting>("EnemyCar");
		Run("send EnemyCar OnTriggerEnter Character");
		// A Character entering the trigger is ignored; only PlayerCar starts shooting.
		Assert.False(shooting.isshooting);
		shooting.enabled = false;
		Run("send EnemyCar OnTriggerEnter PlayerCar");
		Assert.False(shooting.isshooting);
		shooting.isshooting = true;
		Run("send EnemyCar OnTriggerExit PlayerCar");
		// While the component is disabled, an exit does not clear the flag either.
		Assert.True(shooting.isshooting);
	}

	[Fact]
	public void EnemyWalksItsFourPointsInALoop()
	{
		Play(1);
		// Reach 1 over 8 seconds; each visit must be the next point after the last, wrapping after
		// index 3.
		var visits = Visits(Find("Enemy").transform, Get<EnemyAI>("Enemy").target, 1, 8);
		Assert.True(visits.Count >= 5, string.Join(",", visits));
		// For example, a run of 2,3,0,1,2 passes, since the start point may be any of the four.
		for (int i = 1; i < visits.Count; i++) Assert.Equal((visits[i - 1] + 1) % 4, visits[i]);
	}

	[Fact]
	public void TrafficDrivesItsPointsInALoopAndStopsForACharacter()
	{
		Play(1);
		var car = Find("TrafficCar").transform;
		// The car gets a reach of 3, and unlike the enemy it must begin at point 0, as the next
		// check requires 0,1,2,3,0,1.
		var visits = Visits(car, Get<NavMeshTrafficAI>("TrafficCar").waypoints, 3, 10);
		Assert.True(visits.Count >= 6, string.Join(",", visits));
		Assert.Equal(Enumerable.Range(0, visits.Count).Select(i => i % 4), visits);
		Run("send TrafficCar OnTriggerStay Character");
		var stopped = car.position;
		Run("wait 0.5");
		Near(stopped, car.position);
		// A stopped car also turns off every wheel rotator under it.
		Assert.All(car.GetComponentsInChildren<SWSWheelRotation>(), wheel => Assert.False(wheel.enabled));
		Run("send TrafficCar OnTriggerExit Character", "wait 0.5");
		Assert.NotEqual(stopped, car.position);
		Assert.All(car.GetComponentsInChildren<SWSWheelRotation>(), wheel => Assert.True(wheel.enabled));
	}

	[Fact]
	public void TrafficStopsOnlyForTheTagsItNamesAndAnEnemyCarNeverStops()
	{
		Play(1);
		var agent = Get<NavMeshAgent>("TrafficCar");
		// Neither the teleporter tag nor another traffic car stops the agent.
		Run("send TrafficCar OnTriggerStay teleporter", "send TrafficCar OnTriggerStay TrafficCar");
		Assert.True(agent.enabled);
		Run("send TrafficCar OnTriggerStay Enemy");
		Assert.False(agent.enabled);
		Run("send TrafficCar OnTriggerExit Enemy");
		Assert.True(agent.enabled);
		// Retagging the car as "enemycar" makes it ignore even the player car.
		Find("TrafficCar").tag = "enemycar";
		Run("send TrafficCar OnTriggerStay PlayerCar");
		Assert.True(agent.enabled);
	}

	[Fact]
	public void HealthBarsFillWithCurrentOverMaximumHealth()
	{
		Play(1);
		Run("send PlayerHealthBar showCurrentHealth 30 120", "send EnemyHealthBar showCurrentHealth 30 120");
		// 30 over 120 gives a fill of 0.25.
		Assert.Equal(0.25f, Get<Image>("PlayerHealthBar").fillAmount);
		Assert.Equal(0.25f, Get<Image>("EnemyHealthBar").fillAmount);
	}

	[Fact]
	public void SoundsPlayTheirClipsAtTheirVolumes()
	{
		var source = Get<SoundManager>("SoundManager").soundManagerAudioSource;
		// Typewriter is played again after the full-volume hit, checking that each call sets its
		// own volume rather than keeping the last one.
		foreach (var (method, clip, volume) in new[] { ("playTypeWriter", "typewriter", 0.5f), ("playHumanHitButtonSound", "hit", 1f), ("playTypeWriter", "typewriter", 0.5f), ("playHumenDeath", "death", 1f) })
		{
			Run("send SoundManager " + method);
			Assert.Equal(clip, source.played.name);
			Assert.Equal(volume, source.volume);
		}
		Run("send SoundManager playGenralButtonSound");
		Assert.Equal("button", ButtonSource.played.name);
	}

	[Fact]
	public void HealthBarTurnsToFaceTheCamera()
	{
		Play(1);
		// A yaw of 90 degrees makes the camera look along +x.
		Find("Main Camera").transform.rotation = Quaternion.Euler(0, 90, 0);
		Run("wait 0.1");
		var bar = Find("EnemyHealthBar").transform;
		// The bar's forward ends up along -x, opposite the camera's view, while its up stays world
		// up.
		Near(Vector3.left, bar.rotation * Vector3.forward);
		Near(Vector3.up, bar.up);
	}

	[Fact]
	public void ArrivalArrowMovesForItsFirstSecondOnly()
	{
		Play(3);
		Run("send PlayerCar OnTriggerEnter teleporter", "wait 0.5");
		var arrow = Find("Arrival").transform;
		// Half a second after arrival, the arrow is near a height of 2.5.
		Assert.InRange(arrow.position.y, 2.4f, 2.6f);
		Run("wait 0.6");
		var stopped = arrow.position;
		Run("wait 1");
		Assert.Equal(stopped, arrow.position);
		// By 1.1 s the arrow has stopped near a height of 2.0 and stays there.
		Assert.InRange(stopped.y, 1.95f, 2.05f);
	}

	[Fact]
	public void RootMotionMovesTheCharacterForwardByItsRunningValue()
	{
		Play(1);
		var character = Find("Character").transform;
		var start = character.position;
		Run("send Character SetFloat Running 3", "wait 1");
		// A Running value of 3 held for 1 s moves the character 3 units along +z.
		Near(start + new Vector3(0, 0, 3), character.position);
	}

	[Fact]
	public void WheelsSpin()
	{
		Play(1);
		var wheel = Find("Wheel1").transform;
		var rotation = wheel.rotation;
		Run("wait 0.1");
		// Any change in rotation after 0.1 s shows the wheel is spinning.
		Assert.NotEqual(rotation, wheel.rotation);
	}

	[Fact]
	public void AndroidToolCallsTheActivityAndRunsTheCallbackJavaAnswers()
	{
		bool rewarded = false;
		AndroidTool.AdCallBack reward = () => rewarded = true;
		AndroidTool.single.CallAdEvent(AndroidToolEnum.DeLock1, reward);
		// Registering the callback also calls into the activity once.
		Assert.Equal(1, Lines("Android currentActivity.GameVideo1(1)"));
		Play(1);
		Run("send AndroidObj AdSuccessCallBack 1");
		Assert.True(rewarded);
		AndroidTool.single.RemoveEvent(AndroidToolEnum.DeLock1, reward);
		// Once the callback is removed, the same success message throws.
		Assert.Throws<Exception>(() => Run("send AndroidObj AdSuccessCallBack 1"));
		AndroidTool.single.Ad2Func();
		AndroidTool.single.KeFu();
		AndroidTool.single.MoreGame();
		AndroidTool.single.Hide();
		AndroidTool.single.QuitGame();
		Assert.All(new[] { "ChaPing", "KeFu", "MoreGame", "Hide", "QuitGame" }, call => Assert.Equal(1, Lines($"Android currentActivity.{call}()")));
	}

	[Fact]
	public void GgCallsTheActivitysInterstitial()
	{
		Run("send GG gg");
		// The interstitial call is logged and then followed on the next line by "11".
		Assert.Contains("Android currentActivity.chaping()\n11\n", Log);
	}

	[Fact]
	public void InterstitialShowsOnAnEndPanelAndTheBackKeyClosesItBeforeQuitting()
	{
		Play(1);
		// The interstitial is preloaded once when the level loads.
		Assert.Equal(1, Lines("StartApp loadAd"));
		Run("send GamePlaymanager levelFail", "wait 0.1");
		// Failing shows the preloaded ad and then loads the next one.
		Assert.Contains("StartApp init\nStartApp loadAd\nStartApp showAd\nStartApp loadAd\n", Log);
		Run("key Escape");
		// The first back press goes to the ad's back handling and does not quit; only the second
		// one quits.
		Assert.Equal(1, Lines("StartApp onBackPressed(StartAppBackPlugin): True"));
		Assert.False(EngineHost.quitRequested);
		Run("key Escape");
		Assert.True(EngineHost.quitRequested);
	}
}
