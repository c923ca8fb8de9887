using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Each test starts from a fresh world, with its save folder in a new temporary folder, and the
/// game's static flags back at their start values.
/// </summary>
public abstract class WorldTest : IDisposable {
	protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected WorldTest () {
		Host.Reset();
		Application.persistentDataPath = saveFolder;
		PlayerController.isBossKilled = false;
		PlayerController.isBossShow = false;
		MenuScene.loaded = false;
	}

	/// <summary>The engine logs a script's exception and goes on; here it fails the test.</summary>
	public void Dispose () {
		if (Directory.Exists(saveFolder))
			Directory.Delete(saveFolder, true);
		Xunit.Assert.DoesNotContain(Host.log, line => line.StartsWith("Error"));
	}

	protected string SavePath { get { return Path.Combine(saveFolder, "tankyWarData.dat"); } }

	/// <summary>Writes a save as the game would, after edit has changed the defaults.</summary>
	protected void Save (Action<GameData> edit) {
		GameObject go = new GameObject("Saver");
		GameDataManager manager = go.AddComponent<GameDataManager>();
		edit(manager.gameData);
		manager.Save();
		UnityEngine.Object.Destroy(go);
	}

	protected GameData Saved () {
		return (GameData)new XmlSaver().DeserializeObject(File.ReadAllText(SavePath), typeof(GameData));
	}

	protected static GameDataManager DataManager () {
		GameObject go = new GameObject("GameDataManager");
		go.tag = "GameDataManager";
		return go.AddComponent<GameDataManager>();
	}

	internal static T Make<T> (string name, Transform parent = null) where T : Component, new() {
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	internal static Animation Anim (GameObject go, params string[] clips) {
		Animation animation = go.AddComponent<Animation>();
		foreach (string clip in clips)
			animation.AddClip(new AnimationClip { length = 0.5f }, clip);
		return animation;
	}

	internal static Music MusicObject (string name, Transform parent = null) {
		Music music = Make<AudioSource>(name, parent).gameObject.AddComponent<Music>();
		return music;
	}

	protected static UISprite[] Sprites (string name, int count) {
		UISprite[] sprites = new UISprite[count];
		for (int i = 0; i < count; i++)
			sprites[i] = Make<UISprite>(name + i);
		return sprites;
	}

	/// <summary>Taps an NGUI button: the OnClick that NGUI's camera sends.</summary>
	protected static void Tap (GameObject button) {
		button.SendMessage("OnClick");
	}
}
