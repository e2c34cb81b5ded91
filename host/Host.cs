// The start: a console host that does the engine's part. It builds each scene's objects in code,
// wires the scripts' public fields by name as the Inspector would, runs the frames, and turns typed
// commands into the player's clicks, coins, collisions and slider moves, printing the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	/// <summary>A power of two, so that frame times add up exactly.</summary>
	const int FramesPerSecond = 64;

	/// <summary>
	/// Each name is both a GameObject and the public field it fills; Screen lists the active ones.
	/// </summary>
	static readonly string[] panels = { "GUI", "game", "menu", "mainCamera", "bk", "CarScroll", "Window", "Plan",
		"completed", "canvas", "start", "Pause", "home", "level", "congrts", "next" };
	/// <summary>
	/// Shown in scene 0; all other panels start hidden.
	/// </summary>
	static readonly string[] menuShown = { "menu", "Window", "home", "bk", "CarScroll" };
	/// <summary>
	/// Shown in level scenes 1 to 5.
	/// </summary>
	static readonly string[] levelShown = { "game", "mainCamera", "canvas", "start" };
	static readonly string[] texts = { "txtDistance", "txtlevel", "txtCoin", "totalcoin", "totalsecond" };
	public static readonly string[] icons = { "image2", "image3", "image4", "image5" };
	/// <summary>
	/// Indexed by build index; slot 0 stays null because the menu gets no timer.
	/// </summary>
	static readonly Type[] timers = { null, typeof(time), typeof(timelevel2), typeof(timelevel3), typeof(timelevel4), typeof(timelevel5) };

	/// <summary>The current scene's objects, components and assets, by the field names that take them.</summary>
	static Dictionary<string, object> parts;
	/// <summary>
	/// Only scripts added by Attach; wiring and Click search this list, not the UI components.
	/// </summary>
	static List<MonoBehaviour> scripts;

	public static T Part<T>(string name)
	{
		// Throws KeyNotFoundException for an unknown name and InvalidCastException for the wrong
		// type.
		return (T)parts[name];
	}

	static void Build(int index)
	{
		// Runs inside Frame after the old scene's objects and coroutines were cleared.
		parts = new Dictionary<string, object>();
		scripts = new List<MonoBehaviour>();
		foreach (string name in panels)
			parts[name] = new GameObject(name);
		// Same object under a second name, so a levelscreen field and a level field get one panel.
		parts["levelscreen"] = parts["level"];
		foreach (string name in texts)
			parts[name] = new GameObject(name).AddComponent<Text>();
		parts["imagelock"] = new Sprite { name = "imagelock" };
		parts["unlock"] = new Sprite { name = "unlock" };
		foreach (string name in icons)
		{
			Image icon = new GameObject(name).AddComponent<Image>();
			icon.sprite = Part<Sprite>("imagelock");
			parts[name] = icon;
		}
		parts["paused"] = new GameObject("paused").AddComponent<Button>();
		GameObject slider = new GameObject("qSlider");
		parts["qSlider"] = slider.AddComponent<Slider>();
		// Each Attach runs Awake at once, before fields are wired: Awake sees unset public fields,
		// Start later sees them set.
		Attach(slider, typeof(AudioSlider));
		GameObject save = new GameObject("save");
		Attach(save, typeof(saveload));
		// levelScript's Awake repoints levelScript.level to this scene's instance on every load.
		Attach(save, typeof(levelScript));
		Attach(new GameObject("car"), typeof(ApplicationManager));
		// The menu has no stingSource, so Screen must not assume one.
		if (index > 0)
		{
			GameObject game = Part<GameObject>("game");
			parts["stings"] = new[] { new AudioClip { name = "stings" } };
			parts["stingf"] = new[] { new AudioClip { name = "stingf" } };
			parts["stingSource"] = game.AddComponent<AudioSource>();
			parts["inCombat"] = new AudioMixerSnapshot { name = "inCombat" };
			Attach(game, timers[index]);
		}
		// Copies each part into the public field of the same name, as the Inspector would; other
		// fields keep their values, and a part of an unfitting type makes SetValue throw.
		foreach (MonoBehaviour script in scripts)
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (parts.TryGetValue(field.Name, out object part))
					field.SetValue(script, part);
		// Last, so every Awake ran on an active object; hiding also drops any coroutines of hidden
		// objects.
		foreach (string name in panels)
			Part<GameObject>(name).SetActive((index == 0 ? menuShown : levelShown).Contains(name));
	}

	static void Attach(GameObject gameObject, Type script)
	{
		scripts.Add((MonoBehaviour)gameObject.AddComponent(script));
	}

	/// <summary>Loads a scene and draws its first frame, so its scripts have started.</summary>
	public static void Load(int index)
	{
		// LoadScene only marks the scene as pending; the frame below builds it and runs Start.
		SceneManager.build = Build;
		SceneManager.LoadScene(index);
		NextFrame();
	}

	public static void Wait(float seconds)
	{
		// Frame count is rounded to even: 0.01 s gives 1 frame, 1/128 s (0.5 frames) gives 0. At
		// time scale 0 frames still run Update, but no coroutine comes due.
		for (int frame = 0; frame < Mathf.Round(seconds * FramesPerSecond); frame++)
			SceneManager.Frame(1f / FramesPerSecond);
	}

	/// <summary>The frame drawn after a load or an input.</summary>
	static void NextFrame()
	{
		SceneManager.Frame(1f / FramesPerSecond);
	}

	/// <summary>What a button's OnClick does; the next frame is drawn after each of these inputs.</summary>
	public static void Click(string script, string method)
	{
		// SendMessage reaches every script on the found object, so a click on saveload also
		// reaches levelScript; an unknown script or method does nothing, yet a frame is still
		// drawn.
		scripts.FirstOrDefault(s => s.GetType().Name == script)?.gameObject.SendMessage(method);
		NextFrame();
	}

	public static void Coins(string text)
	{
		Part<Text>("txtCoin").text = text;
		NextFrame();
	}

	public static void Hit(string name)
	{
		// Only the first ApplicationManager is hit; the new object has no scripts, so frames pass
		// over it.
		scripts.OfType<ApplicationManager>().First().gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject(name) });
		NextFrame();
	}

	public static void Slide(float value)
	{
		Part<Slider>("qSlider").value = value;
		NextFrame();
	}

	static void Command(string line)
	{
		// At most two parts, so "hit Finish line" keeps "Finish line" whole; no argument gives "".
		string[] words = line.Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "click":
				// Only the first and last parts count: "a.b.c" calls c on a, and "Play" alone
				// calls Play on Play.
				string[] call = argument.Split('.');
				Click(call[0], call[call.Length - 1]);
				break;
			case "coins":
				Coins(argument);
				break;
			case "wait":
				// Invariant culture reads "0.5" the same everywhere; text that isn't a number
				// throws and ends the host.
				Wait(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			case "hit":
				Hit(argument);
				break;
			case "slider":
				Slide(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			default:
				Console.WriteLine("commands: click <script>.<method>, coins <text>, wait <seconds>, hit <name>, slider <value>");
				break;
		}
	}

	static string Screen()
	{
		// Null in the menu, which prints clip none.
		AudioSource source = parts.GetValueOrDefault("stingSource") as AudioSource;
		return "scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", time scale " + Time.timeScale
			+ "\nshown: " + string.Join(" ", panels.Where(name => Part<GameObject>(name).activeSelf))
			+ "\n" + string.Join(" | ", texts.Select(name => name + " \"" + Part<Text>(name).text + "\""))
			+ "\n" + string.Join(" | ", icons.Select(name => name + " " + Part<Image>(name).sprite.name))
			+ "\npause button " + (Part<Button>("paused").enabled ? "enabled" : "disabled")
			+ " | clip " + (source != null && source.isPlaying ? source.clip.name : "none")
			+ " | snapshot " + (AudioMixerSnapshot.taken?.name ?? "none")
			+ " | texture limit " + QualitySettings.masterTextureLimit + " | levelno " + levelScript.level.levelno;
	}

	public static void Main()
	{
		Load(0);
		Console.WriteLine(Screen());
		// Quit is checked before the next read, so the command that quits still gets its screen
		// printed.
		for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;)
		{
			Console.WriteLine("> " + line);
			Command(line.Trim());
			Console.WriteLine(Screen() + "\n");
		}
	}
}
