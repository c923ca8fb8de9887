/*
 * Covers the options, high score, how-to and loading screens and the save file. Each scene is
 * built by hand in a RegisterScene callback that fills the fields its component reads. The test
 * loads the scene, steps frames and compares the UI with the data that Saved() reads back. Save
 * seeds the data before loading, so each screen starts from known values.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The small screens (options, high scores, how-to, loading) and the save.</summary>
public class ScreenTests : WorldTest {
	[Fact]
	public void OptionsShowTheSavedVolumesAndBackSavesThem () {
		Save(d => { d.music_volume = 0.3f; d.sound_volume = 0.6f; });
		OptionScene option = null;
		// The callback runs when the level loads; option is captured so the test can reach the
		// component it built.
		Host.RegisterScene("OptionScene", () => {
			option = Make<OptionScene>("Option");
			option.gameDataManager = DataManager();
			option.BackgroundMusic = MusicObject("BackgroundMusic").audio;
			option.btnSound = option.gameObject.AddComponent<AudioSource>();
			option.musicSlider = Make<UISlider>("MusicSlider");
			option.soundSlider = Make<UISlider>("SoundSlider");
		});
		Host.LoadLevel("OptionScene");
		// One frame is enough for the sliders to take the saved volumes.
		Host.Step();
		Assert.Equal(0.3f, option.musicSlider.sliderValue);
		Assert.Equal(0.6f, option.soundSlider.sliderValue);
		Assert.True(option.BackgroundMusic.isPlaying);

		// Changing the sliders before Back shows that Back stores their current values, not the
		// loaded ones, and then returns to the menu within 1 s.
		option.musicSlider.sliderValue = 0.8f;
		option.soundSlider.sliderValue = 0.1f;
		option.SendMessage("Back");
		Host.Run(1f);
		Assert.Equal(0.8f, Saved().music_volume);
		Assert.Equal(0.1f, Saved().sound_volume);
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void HighScoresShowTheBestsAndMarkOnlyANewBest () {
		HighestScoreScene scene = null;
		Host.RegisterScene("HighestScoreScene", () => {
			DataManager();
			scene = Make<HighestScoreScene>("HighestScore");
			scene.music = MusicObject("Music");
			scene.btSource = scene.gameObject.AddComponent<AudioSource>();
			scene.highestAnim = Anim(new GameObject("Highest"), "highestscore");
			new GameObject("newRecord").transform.parent = scene.highestAnim.transform;
			scene.firstRecord = new GameObject("First");
			scene.secondRecord = new GameObject("Second");
			scene.thirdRecord = new GameObject("Third");
			scene.firstSprite = Sprites("D", 6);
			scene.secondSprite = Sprites("S", 6);
			scene.thirdSprite = Sprites("T", 6);
		});
		// One run with a best of 1000, below the 1234 in the table, and one with 5000, above it.
		foreach (int best in new[] { 1000, 5000 }) {
			Save(d => {
				d.endLessSceneDistance = best;
				d.endLessSceneDistance0 = 1234;
				d.endLessSceneDistance1 = 560;
				d.endLessSceneDistance2 = 7;
			});
			Host.LoadLevel("HighestScoreScene");
			Host.Run(3f);
			// Reading from the end, the last sprite holds the leading digit: 1234 shows D1 D2 D3
			// D4 in sprites 5 to 2, and sprite 1, past the number's length, is disabled.
			Assert.Equal(new[] { "D1", "D2", "D3", "D4" }, scene.firstSprite.Reverse().Take(4).Select(s => s.spriteName));
			Assert.False(scene.firstSprite[1].enabled);
			// The second row shows 560 with M-prefixed names, whatever prefix Sprites was given;
			// its three digits fill sprites 5 to 3 and sprite 2 is off.
			Assert.Equal(new[] { "M5", "M6", "M0" }, scene.secondSprite.Reverse().Take(3).Select(s => s.spriteName));
			Assert.False(scene.secondSprite[2].enabled);
			// A one-digit value, 7, sits only in the last sprite.
			Assert.Equal("M7", scene.thirdSprite[5].spriteName);
			Assert.True(scene.firstRecord.activeSelf && scene.secondRecord.activeSelf && scene.thirdRecord.activeSelf);
			// With 1000 the saved best becomes 1234 and newRecord is shown; with 5000 the best
			// stays 5000 and newRecord is hidden.
			Assert.Equal(System.Math.Max(best, 1234), Saved().endLessSceneDistance);
			Assert.Equal(best < 1234, scene.highestAnim.transform.Find("newRecord").gameObject.activeSelf);
		}
	}

	[Fact]
	public void HowToPlaysElevenTipsThenMarksItPlayedAndLeaves () {
		Host.RegisterScene("HowToLoading", () => Make<HowToLoading>("Loading"));
		Host.RegisterScene("HowTo", () => {
			DataManager();
			GameObject tips = new GameObject("Tips");
			Anim(tips, "tip01", "tip02", "tip03", "tip04", "tip05", "tip06", "tip07", "tip08", "tip10", "tip11", "end");
			tips.AddComponent<HowToController>();
		});
		// TutorialBackToMenu 1 returns to MenuScene after the tips; 0 goes on to
		// WeaponSceneLoading.
		foreach (int backToMenu in new[] { 1, 0 }) {
			Save(d => { d.TutorialBackToMenu = backToMenu; d.TutorialPlayed = 0; });
			Host.LoadLevel("HowToLoading");
			Host.Run(1f);
			Assert.Equal("HowTo", Application.loadedLevelName);
			GameObject tips = GameObject.Find("Tips");
			// Ten NextTip messages reach the "end" clip but write nothing to the save yet.
			for (int i = 0; i < 10; i++)
				tips.SendMessage("NextTip");
			Assert.True(tips.animation.IsPlaying("end"));
			Assert.Equal(0, Saved().TutorialPlayed);
			// The eleventh NextTip sets TutorialPlayed and leaves; one frame is enough for both.
			tips.SendMessage("NextTip");
			Host.Step();
			Assert.Equal(1, Saved().TutorialPlayed);
			Assert.Equal(backToMenu == 1 ? "MenuScene" : "WeaponSceneLoading", Application.loadedLevelName);
		}
	}

	[Fact]
	public void LoadingScenesLoadTheirScenes () {
		Host.RegisterScene("GameSceneLoading", () => Make<GameSceneLoading>("Loading"));
		Host.RegisterScene("EndlessSceneLoading", () => Make<EndlessSceneLoading>("Loading"));
		Host.RegisterScene("WeaponSceneLoading", () => Make<WeaponSceneLoading>("Loading"));
		foreach (string scene in new[] { "GameScene", "EndlessScene", "WeaponScene" }) {
			// Each loading scene is named after its target plus "Loading" and has changed to the
			// target within 1 s.
			Host.LoadLevel(scene + "Loading");
			Host.Run(1f);
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}

	[Fact]
	public void SaveIsWrittenReadBackAndIgnoredUnderAnotherDevice () {
		// No save exists yet, so the first DataManager writes defaults: 1200 coins and the
		// device's identifier as key.
		Assert.False(File.Exists(SavePath));
		DataManager();
		Assert.Equal(1200, Saved().money);
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, Saved().key);

		// Money, a slot name and one weapon entry all survive a write and a fresh read.
		Save(d => { d.money = 777; d.slot2 = "Rocket"; d.weapon[3] = 9; });
		GameData read = DataManager().gameData;
		Assert.Equal(777, read.money);
		Assert.Equal("Rocket", read.slot2);
		Assert.Equal(9, read.weapon[3]);

		// The key is swapped directly in the file text, so only the key differs from a valid save.
		string key = "<key>" + SystemInfo.deviceUniqueIdentifier + "</key>";
		string other = File.ReadAllText(SavePath).Replace(key, "<key>another-device</key>");
		File.WriteAllText(SavePath, other);
		// A save whose key is not this device's is read as defaults (1200 coins, Pistol and "1" in
		// the slots).
		read = DataManager().gameData;
		Assert.Equal(1200, read.money);
		Assert.Equal("Pistol", read.slot1);
		Assert.Equal("1", read.slot2);
		// Reading the foreign save leaves the file on disk unchanged.
		Assert.Equal(other, File.ReadAllText(SavePath));
	}
}
