// The host's part that Unity plays: builds each level's objects in code (scene files are not part of the project),
// with blank placeholder textures, and plays the game from typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Last level built; Frame compares it with Application.loadedLevelName to notice a requested
	/// level change.
	/// </summary>
	public static string level;
	/// <summary>
	/// How many entries of AudioSource.played have been printed; it is never reset, so each played
	/// clip is printed once, even across level loads.
	/// </summary>
	static int heard;
	/// <summary>
	/// Load looks names up here, so an unknown level name throws KeyNotFoundException.
	/// </summary>
	static Dictionary<string, Action> levels = new Dictionary<string, Action> { { "MainMenu", MainMenu }, { "Level1", Level1 }, { "GameOver", GameOver }, { "GameWon", GameWon } };

	static void Main()
	{
		Load("MainMenu");
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			// The split keeps at most two parts, so "click Theif1" gives the argument "Theif1",
			// and an empty line gives an empty command that is reported as unknown.
			var word = line.Trim().Split(' ', 2);
			var arg = word.Length > 1 ? word[1] : "";
			// Pressing or releasing only changes the key sets and prints nothing; scripts see the
			// change on the next frame that a wait or click runs.
			if (word[0] == "press")
				Input.Press(arg);
			else if (word[0] == "release")
				Input.Release(arg);
			else if (word[0] == "click" && GameObject.scene.Exists(g => g.name == arg))
			{
				Click(arg);
				Print();
			}
			else if (word[0] == "wait" && float.TryParse(arg, out var seconds))
			{
				Wait(seconds);
				Print();
			}
			else
				Console.WriteLine(word[0] == "click" ? "no object named " + arg : "unknown command: " + line);
		}
	}

	static void Print()
	{
		Console.WriteLine(level);
		foreach (var g in GameObject.scene)
			Console.WriteLine("  " + g.name + " " + g.transform.position + " " + g.GetComponent<Renderer>()?.material.mainTexture?.name);
	}

	public static void Load(string name)
	{
		// Old objects are only dropped from the list; the coroutines they own are discarded on the
		// next Engine.Frame.
		GameObject.scene.Clear();
		level = Application.loadedLevelName = name;
		levels[name]();
	}

	static void Frame()
	{
		Engine.Frame(1f / 60);
		for (; heard < AudioSource.played.Count; heard++)
			Console.WriteLine("sound: " + AudioSource.played[heard].name);
		// A level change asked for during the frame takes effect only here, after the whole frame
		// has run on the old objects.
		if (Application.loadedLevelName != level)
			Load(Application.loadedLevelName);
	}

	public static void Wait(float seconds)
	{
		// Rounds to whole frames: 0.05 s gives 3 frames, 1 s gives 60, and anything under 1/120 s
		// gives none.
		for (int i = 0; i < Math.Round(seconds * 60); i++)
			Frame();
	}

	public static void Click(string name)
	{
		// Throws when no object has the name, which Main checks first; the frame run afterwards
		// lets a level change or a spawned object take effect.
		GameObject.scene.First(g => g.name == name).SendMessage("OnMouseUp");
		Frame();
	}

	static GameObject Obj(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		// Parenting happens before the position is set, so x and y are offsets from the parent.
		g.transform.SetParent(parent?.transform);
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static GameObject Shown(GameObject g, Texture texture = null)
	{
		// Without a texture the renderer shows nothing, and Print writes an empty name until a
		// script assigns one.
		g.AddComponent<Renderer>().material.mainTexture = texture;
		return g;
	}

	static GameObject Box(GameObject g, float width, float height)
	{
		g.AddComponent<Collider>().size = new Vector3(width, height, 0);
		return g;
	}

	/// <summary>
	/// Takes the object and its children out of the scene but keeps them as a template for
	/// Instantiate, so they get no Start or Update and never collide.
	/// </summary>
	static GameObject Prefab(GameObject g)
	{
		Object.Destroy(g);
		return g;
	}

	static Texture2D Tex(string name) => new Texture2D { name = name };
	static Texture2D[] Frames(string name, int count) => Enumerable.Range(0, count).Select(i => Tex(name + " " + i)).ToArray();

	static void MainMenu()
	{
		Shown(Obj("NewGame", 0, 0), Tex("new game")).AddComponent<NewGame>();
		Shown(Obj("Exit", 0, -50), Tex("exit")).AddComponent<Exit>();
	}

	static void Level1()
	{
		var menu = Obj("PauseMenu", 0, 0);
		Shown(Obj("Resume", -40, 0, menu), Tex("resume")).AddComponent<Resume>();
		Shown(Obj("Quit", 40, 0, menu), Tex("quit")).AddComponent<Quit>();
		Obj("MainCamera", 50, 0, null, "MainCamera").AddComponent<MainCamera>().Pause_pref = Prefab(menu).transform;

		// Shield, bullet and rock are built only to become templates below; the tests search the
		// "Sheild" and "Theif" tags exactly as written.
		var shield = Shown(Box(Obj("Shield", 0, 0, null, "Sheild"), 30, 150), Tex("shield"));
		shield.AddComponent<Protection>();
		var bullet = Shown(Box(Obj("Bullet", 0, 0, null, "Bullet"), 10, 10), Tex("bullet"));
		bullet.AddComponent<Bullet>();
		var rock = Shown(Box(Obj("Rock", 0, 0, null, "Rock"), 20, 20), Tex("rock"));
		rock.AddComponent<Hit>().RockSpeed = -10;

		var police = Shown(Box(Obj("Police", 0, 0), 40, 100), Tex("police"));
		police.AddComponent<PoliceMovement>();
		police.AddComponent<HitPolice>().PolicHealth = Frames("health", 6);
		police.AddComponent<Sheild>().protect_pref = Prefab(shield).transform;
		var legs = Shown(Obj("Legs", 0, -30, police)).AddComponent<policeLegAnimation>();
		legs.fbs = 10;
		legs.frames = Frames("legs", 4);
		legs.Base = Tex("legs standing");
		var hand = Shown(Obj("Hand", 20, 10, police));
		var shoot = hand.AddComponent<Shoot>();
		shoot.Bullet_pref = Prefab(bullet).transform;
		shoot.fbs = 20;
		shoot.PoliceHand = Frames("hand", 5);
		shoot.shutGun = new AudioClip { name = "gunshot" };
		// The template's Rigidbody, not its GameObject, is handed over, so instantiating it
		// returns the copy's Rigidbody.
		hand.AddComponent<Fire>().projectile = Prefab(Shown(Obj("Projectile", 0, 0), Tex("projectile"))).AddComponent<Rigidbody>();

		Shown(Obj("PoliceHealth", -100, 200, null, "PoliceHealth"), Tex("health 5"));
		for (int i = 1; i <= 3; i++)
			Shown(Obj("Life" + i, -100 + 30 * i, 230, null, "Life" + i), Tex("life"));
		Shown(Obj("Pause", 200, 200), Tex("pause")).AddComponent<Pause>();
		for (int i = 1; i <= 2; i++)
		{
			// Thieves stand at x 300 and 500, each with its own health frames, and the child
			// health display starts on frame 0.
			var thief = Shown(Box(Obj("Theif" + i, 100 + 200 * i, 0, null, "Theif"), 40, 100), Tex("thief"));
			thief.AddComponent<Theif>();
			var health = Frames("thief health", 3);
			thief.AddComponent<TheifCollision>().theifHealth = health;
			Shown(Obj("TheifHealth" + i, 0, 60, thief), health[0]);
		}
		Obj("RockThrower", 400, 10).AddComponent<Rock>().Rock_pref = Prefab(rock).transform;
		Obj("Won", 0, 0).AddComponent<Won>();
	}

	static void GameOver()
	{
		Shown(Obj("ThiefLaugh", 0, 0)).AddComponent<ThiefLaugh>().laugh = Frames("laugh", 3);
		Shown(Obj("MainMenu", 0, -100), Tex("main menu")).AddComponent<MainMenu>();
	}

	static void GameWon()
	{
		var fireworks = Shown(Obj("Fireworks", 0, 0)).AddComponent<GameWon>();
		fireworks.fireWorks = Frames("fireworks", 5);
		fireworks.fbs = 5;
		Shown(Obj("MainMenu", 0, -100), Tex("main menu")).AddComponent<MainMenu>();
	}
}
