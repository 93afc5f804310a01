// The start: a console host that does the Unity engine's part for LanmeNex. It builds each level's
// objects (Unity's scene files are not here), runs frames, feeds input read from standard input,
// and prints what the screen shows. The `trigger` command stands in for the engine's physics.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Name of the level that Load last set up; each "frames" reply starts with it.
	/// </summary>
	public static string level;

	public static void Main (string[] args)
	{
		// With no argument the host starts in "sleepyscene".
		Load (args.Length > 0 ? args[0] : "sleepyscene");
		string line;
		// The loop ends when a script calls Application.Quit or standard input runs out, and each
		// command's reply is written as it comes.
		while (!Application.quitting && (line = Console.ReadLine ()) != null)
			Console.Write (Do (line));
	}

	/// <summary>
	/// Every prefab gets a Collider, because "trigger" takes the first Collider on each object and
	/// throws when there is none.
	/// </summary>
	static GameObject Prefab (string name)
	{
		GameObject obj = new GameObject (name);
		obj.AddComponent<Collider> ();
		return obj;
	}

	public static void Load (string name)
	{
		// Clearing these first means the old level's objects get no more messages, and the request
		// that led here is not loaded a second time.
		Scene.objects.Clear ();
		GUI.drawn.Clear ();
		Application.levelAsked = null;
		level = name;
		GUISkin skin = new GUISkin ();
		GameObject screen = new GameObject (name);
		screen.AddComponent<AudioSource> ();
		// For "sleepyscene" only the hero and the cube enter the scene; the other prefabs stay
		// outside it and get no messages until a script clones them, which names each clone
		// "<name>(Clone)".
		switch (name) {
		case "sleepyscene":
			MainScript main = screen.AddComponent<MainScript> ();
			main.myguiskin = skin;
			main.aTexture = main.bTexture = main.LeftTexture = main.RightTexture = new Texture2D ();
			main.hero = Prefab ("Player");
			main.hero.AddComponent<AudioSource> ();
			main.hero.AddComponent<robotscript> ();
			main.cube = new GameObject ("Cube");
			main.cylinder = Prefab ("cylinder");
			main.pipe = Prefab ("pipe");
			main.obstacle1 = Prefab ("obstacle1");
			main.obstacle2 = Prefab ("obstacle2");
			main.collectible = Prefab ("collectible");
			main.sphere = Prefab ("sphere");
			main.enemy = Prefab ("enemy");
			GameObject bullet = Prefab ("enemybullet");
			bullet.AddComponent<Enemybulletscript> ();
			main.enemy.AddComponent<enemyscript> ().enemybullet = bullet;
			Scene.Enter (main.hero);
			Scene.Enter (main.cube);
			break;
		case "aftermain": screen.AddComponent<Aftermainscript> ().myguiskin = skin; break;
		case "highscore": screen.AddComponent<HighScoreObject> ().myguiskin = skin; break;
		case "globalscore": screen.AddComponent<Globalscorescript> ().myguiskin = skin; break;
		case "helpandabout": screen.AddComponent<HelpandAboutScript> ().myguiskin = skin; break;
		case "options": screen.AddComponent<optionsscript> ().myguiskin = skin; break;
		// A name with no case returns before entering the screen object, so the scene stays empty
		// while `level` still reports that name.
		default: return;
		}
		Scene.Enter (screen);
	}

	/// <summary>
	/// Gives the first object with that name that is not destroyed, and throws when there is none.
	/// </summary>
	public static GameObject Find (string name) => Scene.objects.First (o => o.name == name && !o.destroyed);

	/// <summary>
	/// Invariant culture, so "0.5" parses the same on any machine locale.
	/// </summary>
	static float Number (string text) => float.Parse (text, CultureInfo.InvariantCulture);

	// Carries out one command line and returns what it prints.
	public static string Do (string line)
	{
		line = line.Trim ();
		string[] words = line.Split (' ');
		// Everything after the command word, so "click Sound On" gives "Sound On" as the button
		// text.
		string rest = line.Substring (words[0].Length).Trim ();
		switch (words[0]) {
		case "frames":
			// A requested level loads between two frames, so the next frame runs the new level's
			// scripts; a quit stops the run at once.
			for (int n = int.Parse (rest); n > 0; n--) {
				Scene.Frame ();
				if (Application.quitting)
					return "quit\n";
				if (Application.levelAsked != null)
					Load (Application.levelAsked);
			}
			// The reply lists what the last frame drew and then the objects counted by name, e.g.
			// "objects Player 1, Cube 1, sleepyscene 1".
			return "level " + level + "\n" + string.Concat (GUI.drawn.Select (item => item + "\n"))
				+ "objects " + string.Join (", ", Scene.objects.GroupBy (o => o.name).Select (g => g.Key + " " + g.Count ())) + "\n";
		// Keys, clicks, typed text and touches count for the next frame only, because Frame clears
		// them afterwards.
		case "down": Input.keysDown.Add (rest); break;
		case "up": Input.keysUp.Add (rest); break;
		case "click": GUI.clicked.Add (rest); break;
		case "type": GUI.typed = rest; break;
		case "touch":
			// Expects "touch x y phase"; any phase other than "began" counts as Ended.
			Input.touches.Add (new Touch { position = new Vector2 (Number (words[1]), Number (words[2])), phase = words[3] == "began" ? TouchPhase.Began : TouchPhase.Ended });
			break;
		// Sets only the x tilt, which keeps its value over later frames.
		case "tilt": Input.acceleration.x = Number (rest); break;
		case "background":
			// Works over a copy of the list, so objects that handlers add or destroy do not
			// disturb the loop.
			foreach (GameObject obj in Scene.objects.ToList ())
				Scene.SendAll (obj, "OnApplicationPause", true);
			break;
		case "trigger":
			// Each object gets OnTriggerEnter with the other object's first Collider.
			GameObject a = Find (words[1]), b = Find (words[2]);
			Scene.SendAll (a, "OnTriggerEnter", b.components.OfType<Collider> ().First ());
			Scene.SendAll (b, "OnTriggerEnter", a.components.OfType<Collider> ().First ());
			break;
		case "load": Load (rest); break;
		}
		// Commands that draw nothing, and unknown words, reply with nothing.
		return "";
	}
}
