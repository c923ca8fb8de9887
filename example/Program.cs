using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the first scene. It sets up MenuScene with the objects
/// that MenuScene, GameDataManager and Music look up or hold, loads it and runs it. Each argument is
/// a menu button's message (NewGame, DialogYes, DialogNo, ResumeGame, Option, HowTo, Credit,
/// Highestscore, Shop, Quit), tapped once the menu's buttons show.
/// </summary>
public static class Program {
	/// <summary>The menu's buttons, each with a UIButtonMessage that sends its message to the menu.</summary>
	public static readonly List<GameObject> buttons = new List<GameObject>();
	static string scene;
	static string shown;

	public static void Main (string[] args) {
		Host.RegisterScene("MenuScene", SetUpMenu);
		Host.RegisterScene("WeaponSceneLoading", () => new GameObject("Loading").AddComponent<WeaponSceneLoading>());
		Host.LoadLevel("MenuScene");
		Run(4f);
		foreach (string message in args) {
			GameObject button = buttons.FirstOrDefault(b => b && b.activeInHierarchy && b.GetComponent<UIButtonMessage>().functionName == message);
			if (button == null) {
				Console.WriteLine("No button " + message + " shows");
				continue;
			}
			Console.WriteLine("Tap " + message);
			button.SendMessage("OnClick");
			Run(2f);
		}
		Console.WriteLine("Loaded scene: " + Application.loadedLevelName);
	}

	/// <summary>Runs frames, saying when the scene changes and which buttons show.</summary>
	static void Run (float seconds) {
		for (float t = 0f; t < seconds; t += 1f / 30f) {
			Host.Step(1f / 30f);
			if (scene != Application.loadedLevelName) {
				scene = Application.loadedLevelName;
				Console.WriteLine("Scene loaded: " + scene);
			}
			// The dialog is hidden by scaling it down to nothing.
			string now = string.Join(", ", buttons.Where(b => b && b.activeInHierarchy && b.transform.lossyScale.x > 0.01f).Select(b => b.name));
			if (now != shown && scene == "MenuScene") {
				shown = now;
				Console.WriteLine("Buttons showing: " + (now.Length > 0 ? now : "none"));
			}
		}
	}

	static GameObject Button (string message, GameObject target, Transform parent) {
		GameObject button = new GameObject(message + "Button");
		button.transform.parent = parent;
		UIButtonMessage script = button.AddComponent<UIButtonMessage>();
		script.target = target;
		script.functionName = message;
		buttons.Add(button);
		return button;
	}

	/// <summary>The MenuScene set-up: the objects that MenuScene, GameDataManager and Music look up
	/// or hold.</summary>
	public static void SetUpMenu () {
		buttons.Clear();
		GameObject data = new GameObject("GameDataManager");
		data.tag = "GameDataManager";
		GameDataManager manager = data.AddComponent<GameDataManager>();

		GameObject backgroundMusic = new GameObject("BackgroundMusic");
		AudioSource musicSource = backgroundMusic.AddComponent<AudioSource>();
		musicSource.enabled = false;
		backgroundMusic.AddComponent<Music>();

		GameObject menuObject = new GameObject("Menu");
		Animation animation = menuObject.AddComponent<Animation>();
		animation.AddClip(new AnimationClip { length = 2f }, "main");
		MenuScene menu = menuObject.AddComponent<MenuScene>();
		menu.gameDataManager = manager;
		menu.mainAnim = animation;
		menu.backgroundMusic = musicSource;
		menu.audioSource = menuObject.AddComponent<AudioSource>();
		menu.doorAudio = new AudioClip { name = "door" };
		menu.shootAudio = new AudioClip { name = "shoot" };
		menu.tapButton = new GameObject("TapButton");
		menu.newGameButton = Button("NewGame", menuObject, null);
		menu.resumeButton = Button("ResumeGame", menuObject, null);
		menu.optionButton = Button("Option", menuObject, null);
		foreach (string message in new[] { "HowTo", "Credit", "Highestscore", "Shop", "Quit" })
			Button(message, menuObject, null);
		menu.newGameConfirm = new GameObject("NewGameConfirm");
		Button("DialogYes", menuObject, menu.newGameConfirm.transform);
		Button("DialogNo", menuObject, menu.newGameConfirm.transform);
	}
}
