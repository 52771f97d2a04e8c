// The start: does the host's part of the Unity engine for the game's scripts. It makes each scene's objects
// (the engine would load them from a scene file), runs frames, and passes in what a player does, read as
// commands, one a line. Art is blank placeholders, only those that the scripts draw or play.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Scene names that get the race objects in Scene; they follow the five menu scenes in the
	/// build list, so "tutorial" is index 5 and "level_5" is the last.
	/// </summary>
	static readonly string[] races = { "tutorial", "islamabad", "level2", "level3", "level4", "level5", "level6", "level7", "level8", "level9", "level10", "level_1", "level_2", "level_3", "level_4", "level_5" };

	public static void Main()
	{
		// Loads scene 0 and runs one frame before the first command, so every script's Start has
		// run before any input arrives.
		Start();
		string line;
		// Ends at the end of input, or as soon as a command makes Application.Quit set
		// Engine.quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start()
	{
		// The order is the build index that LoadLevel looks names up in; index 0, main_menu, is
		// the scene loaded first.
		Engine.scenes = new[] { "main_menu", "player_select", "level_select", "cradit", "achievements" }.Concat(races).ToArray();
		// This has to be set before Engine.Load, which calls it to make the scene's objects.
		Engine.setup = Scene;
		Engine.Load(0);
		Engine.Frame();
	}

	/// <summary>
	/// Every placeholder is 64 by 64, and only its name matters: that name is what the GUI records
	/// when it is drawn.
	/// </summary>
	static Texture2D Blank(string name)
	{
		return new Texture2D(64, 64) { name = name };
	}

	static GUIStyle Style(string name)
	{
		return new GUIStyle { name = name };
	}

	// The objects of one scene, with what their inspector sets.
	static void Scene(string name)
	{
		if (name == "main_menu")
		{
			mainmenu menu = new GameObject("Main Camera").AddComponent<mainmenu>();
			menu.exitAds = true;
			menu.bg2 = Blank("bg2");
			menu.bgs = new Texture2D[0];
			menu.server = Blank("server");
			menu.server2 = Blank("server2");
			menu.exitStyle = Style("exit");
			menu.exitStyle2 = Style("exit2");
			menu.moreStyle2 = Style("more");
			menu.rateStyle2 = Style("rate");
			menu.muteTexture = Style("mute");
			menu.unmuteTexture = Style("unmute");
		}
		// Besides the script, eleven slot markers car1Pos to car11Pos lie 10 apart on x, so car i
		// sits at x = 10 * i, e.g. car4Pos at (40, 0, 0).
		if (name == "level_select")
		{
			lapSelect laps = new GameObject("Main Camera").AddComponent<lapSelect>();
			laps.nextBtn = Blank("next");
			laps.prevBtn = Blank("prev");
			laps.lockTexture = Blank("lock");
			laps.server = Blank("server");
			laps.pop1 = Blank("pop1");
			laps.pop2 = Blank("pop2");
			laps.unlockStyle = Style("unlock");
			new GameObject("cars");
			for (int i = 1; i <= 11; i++)
				new GameObject("car" + i + "Pos").transform.position = new Vector3(i * 10, 0, 0);
		}
		// Every race scene gets the same objects; the coins share one name pattern and the tag
		// "coin".
		if (races.Contains(name))
		{
			player_sc player = new GameObject("Car").AddComponent<player_sc>();
			player.counterTex = Blank("counter");
			player.counterTex2 = Blank("counter2");
			new GameObject("ach").AddComponent<achievements>();
			new GameObject("gamecom").AddComponent<gamecom>();
			new GameObject("unlock_t");
			new GameObject("endcam");
			new GameObject("wall").AddComponent<gamelose>().crshmenu = Blank("crash");
			new GameObject("AI Waypoint-Based Car");
			for (int i = 1; i <= 3; i++)
			{
				GameObject coin = new GameObject("coin" + i) { tag = "coin" };
				coin.AddComponent<ObjectRotator>().speedDirections = new Vector3(0, 5, 0);
				coin.AddComponent<true_false>();
			}
		}
		// Made in every scene, after the scene's own objects, so its Awake runs last in the load.
		GameObject asound = new GameObject("Asound");
		asound.AddComponent<AudioSource>();
		changeSoundWithScene sound = asound.AddComponent<changeSoundWithScene>();
		sound.muteTexture = Blank("mute");
		sound.unmuteTexture = Blank("unmute");
		sound.buttonSound = new AudioClip { name = "button" };
	}

	/// <summary>
	/// Unlike GameObject.Find this also finds inactive objects; when none matches it prints that
	/// and returns null, so the ?. calls in Run send nothing.
	/// </summary>
	static GameObject Find(string name)
	{
		GameObject found = Engine.objects.Find(o => o.name == name);
		if (found == null)
			Console.WriteLine("no object " + name);
		return found;
	}

	// The other side of a contact: that object, or a bare one of that name.
	static GameObject Other(string name)
	{
		// A missing object is made bare and added to the scene, so a contact from a name the scene
		// lacks, e.g. "hit gamecom Car5", still reaches the script.
		return Engine.objects.Find(o => o.name == name) ?? new GameObject(name);
	}

	static Vector3 Mouse(string x, string y)
	{
		// Commands give y from the top as GUI does; mousePosition counts from the bottom, so y 100
		// becomes 480 - 100 = 380.
		return new Vector3(float.Parse(x), Screen.height - float.Parse(y), 0);
	}

	// One command; an input command runs one frame after it. Names with spaces are written in double quotes.
	public static void Run(string line)
	{
		// Splits on white space but keeps a quoted run as one word without its quotes: send "Main
		// Camera" clear gives send, Main Camera, clear.
		string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "load":
				Application.LoadLevel(words[1]);
				// An unknown name leaves pending at -1, and the command ends with no load and no
				// frame.
				if (Engine.pending < 0)
					return;
				// Loads now instead of at the end of the next frame, so the frame after the switch
				// already runs the new scene's Start.
				Engine.Load(Engine.pending);
				break;
			case "frames":
				// Stops early when a script quits during one of the frames.
				for (int i = int.Parse(words[1]); i > 0 && !Engine.quit; i--)
					Engine.Frame();
				return;
			case "click":
				// GUI coordinates from the top left; the frame at the end of Run lets the first
				// Button under it take the click, and the frame then clears it.
				GUI.click = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				break;
			case "key":
				Input.keyUp = Enum.Parse<KeyCode>(words[1]);
				break;
			case "swipe":
				// A swipe takes two frames: the press at the first point in this frame, the
				// release at the second point in the frame at the end of Run.
				Input.down = true;
				Input.mousePosition = Mouse(words[1], words[2]);
				Engine.Frame();
				Input.up = true;
				Input.mousePosition = Mouse(words[3], words[4]);
				break;
			case "hit":
				Find(words[1])?.SendMessage("OnCollisionEnter", new Collision(Other(words[2])));
				break;
			case "enter":
				GameObject other = Other(words[2]);
				// A trigger message needs the other object's Collider; one is added if it has
				// none, so entering again reuses it.
				Find(words[1])?.SendMessage("OnTriggerEnter", other.GetComponent<Collider>() ?? other.AddComponent<Collider>());
				break;
			case "send":
				// The optional fourth word goes as a string, e.g. CurrencyEarned 250 sends "250".
				Find(words[1])?.SendMessage(words[2], words.Length > 3 ? words[3] : null);
				break;
			case "invisible":
				Find(words[1])?.SendMessage("OnBecameInvisible");
				break;
			case "gui":
				// Reports what the last frame drew and runs no frame itself, so it must follow the
				// command whose result it shows.
				Console.WriteLine("scene " + Application.loadedLevelName + " timeScale " + Time.timeScale + " paused " + AudioListener.pause.ToString().ToLower());
				GUI.drawn.ForEach(Console.WriteLine);
				return;
			case "prefs":
				foreach (var pref in PlayerPrefs.values)
					Console.WriteLine(pref.Key + "=" + pref.Value);
				return;
			case "objects":
				foreach (GameObject o in Engine.objects.Where(o => o.active))
					Console.WriteLine(o.name + " " + o.transform.position + " " + o.transform.eulerAngles);
				return;
			default:
				Console.WriteLine("unknown command " + words[0]);
				return;
		}
		// Every input and contact command runs one frame so the scripts react to it.
		Engine.Frame();
	}
}
