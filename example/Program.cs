// The host's part of the engine, the start: builds the menu (scene 0) and the gameplay (scene 1) in
// code, loads the menu, then runs frames from typed commands (send, key, wait, show) until the input
// ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game without a screen or device, driven by lines read from standard input. Each scene
/// is built in code by a registered builder, which the engine runs when that scene's index is
/// loaded. The commands key and wait move time on through Wait in whole frames. A send calls script
/// methods at once, between frames, through reflection, with Convert turning each word into the
/// parameter's type. Show prints the live hierarchy with each component's state.
/// </summary>
public static class Program
{
	public const float Frame = 1 / 30f;

	public static void Main()
	{
		Start();
		// The object that Java's UnitySendMessage answers to (AndroidObj), as the game's other scripts make it.
		_ = AndroidTool.single;
		// quitRequested is checked before each read, so a command that calls Application.Quit ends
		// the session before the next line is read.
		for (string line; !EngineHost.quitRequested && (line = Console.ReadLine()) != null;)
		{
			try { Run(line); }
			catch (Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
		}
	}

	public static void Start()
	{
		// Builders are only stored here. Each runs at the end of the frame in which its index was
		// loaded, with EngineHost.building set, so AddComponent and SetActive wake nothing until
		// the whole scene exists.
		EngineHost.RegisterScene(0, BuildMenu);
		EngineHost.RegisterScene(1, BuildGameplay);
		SceneManager.LoadScene(0);
		// Two frames are needed: the end of the first builds scene 0 and calls Awake, and only the
		// second runs Start and the first Update.
		Wait(2 * Frame);
	}

	public static void Run(string line)
	{
		// With RemoveEmptyEntries a blank or all-space line gives no words, so FirstOrDefault
		// gives null and the line does nothing.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case null: break;
			// Every word after the method name becomes an argument; "send A" alone falls through
			// to the usage text.
			case "send" when words.Length >= 3: Send(words[1], words[2], words.Skip(3).ToArray()); break;
			case "key" when words.Length == 2:
				EngineHost.PressKey(Enum.Parse<KeyCode>(words[1]));
				// The key is seen by GetKeyDown in the first of the two frames and by GetKeyUp in
				// the second, because each Step moves the pressed set into the released set.
				Wait(2 * Frame);
				break;
			case "wait" when words.Length == 2: Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "show":
				foreach (var root in EngineHost.Objects.Where(o => o.transform.parent == null).ToList()) Show(root.transform, "");
				break;
			default: Console.WriteLine("commands: send OBJECT METHOD [ARG...] | key NAME | wait SECONDS | show"); break;
		}
	}

	// Frames of 1/30 s of unscaled time.
	public static void Wait(float seconds)
	{
		// 1 second gives 30 frames, while 0.01 gives 0.3, which rounds to no frame at all; a quit
		// stops the run early.
		for (int i = 0; i < Math.Round(seconds / Frame) && !EngineHost.quitRequested; i++) EngineHost.Step(Frame);
	}

	// Calls the method on each component of the active object that has it, as a button, a trigger or
	// Java's UnitySendMessage would.
	static void Send(string objectName, string method, string[] args)
	{
		// Find sees only objects that are active in the hierarchy, so a hidden panel cannot be the
		// target.
		var target = GameObject.Find(objectName) ?? throw new ArgumentException("no active object " + objectName);
		bool found = false;
		foreach (var component in target.GetComponents<Component>())
		{
			// Takes the first method of that name that can take this many arguments, where every
			// later parameter has a default. For example, Foo(int a, string b = "x") matches both
			// "send O Foo 3" and "send O Foo 3 y".
			var m = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(
				m => m.Name == method && m.GetParameters().Length >= args.Length && m.GetParameters().Skip(args.Length).All(p => p.HasDefaultValue));
			if (m == null) continue;
			found = true;
			// Missing trailing arguments take their defaults, so in the Foo example one argument
			// gives [3, "x"].
			var values = m.GetParameters().Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
			// The method's own exception is rethrown with its original stack, so Main prints its
			// real type. Any components after it are not called.
			try { m.Invoke(component, values); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Throw(e.InnerException); }
		}
		// The error comes only when no component had a match.
		if (!found) throw new ArgumentException($"no method {method} on {objectName}");
	}

	// A number, text, the GameObject of that name or that object's component.
	static object Convert(string arg, Type type)
	{
		if (type == typeof(string)) return arg;
		// Other types go through ChangeType, e.g. "2" for an int or "true" for a bool.
		if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		// An active object of that name is preferred; otherwise any live one is taken, so an
		// inactive panel can still be passed.
		var named = GameObject.Find(arg) ?? EngineHost.Objects.FirstOrDefault(o => o.name == arg) ?? throw new ArgumentException("no object " + arg);
		// Gives null when the object has no component of that type.
		return type == typeof(GameObject) ? named : named.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
	}

	static void Show(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf) return;
		var components = t.gameObject.GetComponents<Component>().Where(c => !(c is Transform)).Select(
			c => c.GetType().Name + (c is Behaviour b && !b.enabled ? " (off)" : "") + (c.Shown == null ? "" : " " + c.Shown));
		Console.WriteLine($"{indent}{t.gameObject.name} {t.position} {t.rotation} [{string.Join(", ", components)}]");
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
	}

	static GameObject Make(string name, GameObject parent = null, string tag = null, Vector3 position = default)
	{
		var o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		if (tag != null) o.tag = tag;
		o.transform.position = position;
		return o;
	}

	/// <summary>
	/// Names run from prefix1 to prefixN, and the position function gets that same 1-based index.
	/// </summary>
	static GameObject[] Make(int count, string prefix, GameObject parent, Func<int, Vector3> position) =>
		Enumerable.Range(1, count).Select(i => Make(prefix + i, parent, null, position(i))).ToArray();

	static void MakeSoundManager()
	{
		var sounds = Make("SoundManager").AddComponent<SoundManager>();
		sounds.soundManagerAudioSource = sounds.gameObject.AddComponent<AudioSource>();
		sounds.generalButtonAudioSource = sounds.gameObject.AddComponent<AudioSource>();
		sounds.generalButtonClip = new AudioClip("button");
		sounds.typewriter = new AudioClip("typewriter");
		sounds.humanHit = new AudioClip("hit");
		sounds.humanDeath = new AudioClip("death");
	}

	public static void BuildMenu()
	{
		Make("UserPreferences").AddComponent<UserPreferences>();
		MakeSoundManager();
		Make("Splash").AddComponent<Splash>();
		Make("GG").AddComponent<GG>();
		var menu = Make("MainMenuManager").AddComponent<MainMenuManager>();
		menu.mainMenuPanel = Make("MainMenuPanel");
		menu.levelSelectionPanel = Make("LevelSelectionPanel");
		// Ten objects named "1" to "10" under LevelSelectionPanel each get a child named Lock, and
		// lockImgs holds those Lock children, not the numbered parents.
		menu.lockImgs = Enumerable.Range(1, 10).Select(i => Make("Lock", Make(i.ToString(), menu.levelSelectionPanel))).ToArray();
		menu.garagePanel = Make("GaragePanel");
		menu.scrollValue = Make("Scrollbar", menu.garagePanel);
		menu.scrollValue.AddComponent<Scrollbar>();
		menu.items = Make(3, "Item", menu.garagePanel, i => Vector3.zero);
		menu.totalVehicles = 3;
		menu.exitPanel = Make("ExitPanel");
		menu.loading = Make("Loading");
		menu.loading.AddComponent<AsynchLoading>();
		// These panels are hidden before the scene's wake, so their scripts, such as
		// AsynchLoading, get Awake only when they are activated.
		foreach (var panel in new[] { menu.levelSelectionPanel, menu.garagePanel, menu.exitPanel, menu.loading }) panel.SetActive(false);
	}

	public static void BuildGameplay()
	{
		// Camera.main looks for this tag.
		var camera = Make("Main Camera", null, "MainCamera", new Vector3(0, 5, -10));
		camera.AddComponent<Camera>();
		camera.AddComponent<v3rdPersonCamera>();
		camera.AddComponent<vLockOnTargetControl>();
		camera.AddComponent<EVP.VehicleCameraController>().enabled = false;
		camera.AddComponent<CameraFade>();
		MakeSoundManager();

		var manager = Make("GamePlaymanager").AddComponent<GamePlaymanager>();
		manager.character = Make("Character", null, "Player");
		manager.character.AddComponent<PlayerActivities>();
		manager.character.AddComponent<Animator>();
		manager.character.AddComponent<RootMotionScript>();
		manager.character.AddComponent<Collider>();
		manager.playercar = Make("PlayerCar", null, "playercar", new Vector3(30, 0, 30));
		manager.playercar.AddComponent<PlayerCarActivities>();
		manager.playercar.AddComponent<Collider>();
		manager.playercar.SetActive(false);
		manager.camera = camera;
		manager.minimapTarget = Make("MiniMap");
		manager.minimapTarget.AddComponent<bl_MiniMap>().m_Target = manager.character;

		var ui = Make("GamePlayUI").AddComponent<GamePlayUI>();
		ui.pauseBtn = Make("PauseButton");
		ui.timer = Make("Timer");
		var timerText = ui.timer.AddComponent<Text>();
		var timer = ui.timer.AddComponent<Timer>();
		timer.timerTxt = timerText;
		timer.minutes = 1;
		timer.seconds = 30;
		ui.successPanel = Make("SuccessPanel");
		ui.successPanel.AddComponent<StartAppInterstitial>();
		ui.failPanel = Make("FailPanel");
		ui.failPanel.AddComponent<StartAppInterstitial>();
		ui.timesUpPanel = Make("TimesUpPanel");
		ui.pausePanel = Make("PausePanel");
		ui.playercarPanel = Make("PlayerCarPanel");
		// The timer and all result and pause panels start hidden; the character and objective
		// panels made next stay active.
		foreach (var hidden in new[] { ui.timer, ui.successPanel, ui.failPanel, ui.timesUpPanel, ui.pausePanel, ui.playercarPanel }) hidden.SetActive(false);
		ui.playerCharacterPanel = Make("PlayerCharacterPanel");
		var healthBar = Make("PlayerHealthBar", ui.playerCharacterPanel);
		healthBar.AddComponent<Image>();
		healthBar.AddComponent<PlayerHealth>();
		ui.objectivPanel = Make("ObjectivePanel");
		var objective = Make("ObjectiveText", ui.objectivPanel);
		objective.AddComponent<Text>();
		objective.AddComponent<UITextTypeWriter>();
		Make("StartAppBackPlugin").AddComponent<StartAppBackPlugin>();

		var levels = Make("LevelsManager").AddComponent<LevelsManager>();
		levels.levels = Make(10, "Level", null, i => Vector3.zero);
		foreach (var level in levels.levels) Make("MapIcon", level).AddComponent<bl_MiniMapItem>().enabled = false;
		// Spawn i stands at (10i, 0, -5i): Spawn1 is at (10, 0, -5) and Spawn5 at (50, 0, -25).
		levels.characterSpawnPoint = Make(5, "Spawn", null, i => new Vector3(10 * i, 0, -5 * i));

		var enemy = Make("Enemy", levels.levels[0], "Enemy", new Vector3(2, 0, 12));
		enemy.AddComponent<NavMeshAgent>();
		// The patrol points are the corners of a square: (0,0,10), (4,0,10), (4,0,14), (0,0,14).
		enemy.AddComponent<EnemyAI>().target = Make(4, "EnemyPoint", levels.levels[0], i => new Vector3(i == 2 || i == 3 ? 4 : 0, 0, i > 2 ? 14 : 10));
		enemy.AddComponent<Collider>();
		var enemyHealthBar = Make("EnemyHealthBar", levels.levels[0], null, new Vector3(2, 2, 12));
		enemyHealthBar.AddComponent<Image>();
		enemyHealthBar.AddComponent<EnemyHealth>();
		enemyHealthBar.AddComponent<CameraFacing>();

		// levels[2] is Level3, since level names start at 1.
		var enemyCar = Make("EnemyCar", levels.levels[2], "enemycar", new Vector3(40, 0, 40));
		var shooting = enemyCar.AddComponent<EnemyShooting>();
		shooting.playercar = manager.playercar;
		shooting.gun = Make("Gun", enemyCar, null, new Vector3(40, 1, 40));
		shooting.gun.AddComponent<WeaponLauncher>();
		var teleportPoint = Make("TeleportPoint", levels.levels[2], null, new Vector3(50, 0, 50));
		Make("Arrival", teleportPoint, null, new Vector3(50, 3, 50)).AddComponent<ArrowPointing>().gameObject.SetActive(false);
		var teleporter = Make("teleporter", teleportPoint, null, new Vector3(50, 0, 50));
		teleporter.AddComponent<Collider>();
		teleporter.AddComponent<bl_MiniMapItem>();

		var trafficPoints = Make("TrafficPoints");
		// The same corner pattern: (-20,0,-20), (-28,0,-20), (-28,0,-28), (-20,0,-28).
		Make(4, "Point", trafficPoints, i => new Vector3(i == 2 || i == 3 ? -28 : -20, 0, i > 2 ? -28 : -20));
		var trafficCar = Make("TrafficCar", null, "Traffic");
		trafficCar.AddComponent<NavMeshAgent>();
		var traffic = trafficCar.AddComponent<NavMeshTrafficAI>();
		traffic.wpp = trafficPoints;
		// waypoints gets four null slots; only wpp is given the points.
		traffic.waypoints = new GameObject[4];
		trafficCar.AddComponent<Collider>();
		foreach (var wheel in Make(2, "Wheel", trafficCar, i => Vector3.zero)) wheel.AddComponent<SWSWheelRotation>();
	}
}
