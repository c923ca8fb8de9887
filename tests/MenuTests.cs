/*
 * Drives the main menu through the simulated host. Each test registers Program.SetUpMenu, loads
 * the menu and advances game time with Host.Run. It then taps buttons, found in Program.buttons by
 * the message each one sends, and checks the intro, the music, when the buttons appear, the New
 * Game confirmation, the save and which level ends up loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>MenuScene as the example sets it up (Program.SetUpMenu), driven by taps.</summary>
public class MenuTests : WorldTest {
	MenuScene menu;

	/// <summary>
	/// The registration is repeated on every call so a test can load the menu several times; menu
	/// is looked up again after each load so assertions read the newly loaded scene's component.
	/// </summary>
	void LoadMenu () {
		Host.RegisterScene("MenuScene", Program.SetUpMenu);
		Host.LoadLevel("MenuScene");
		menu = GameObject.Find("Menu").GetComponent<MenuScene>();
	}

	static GameObject Button (string message) {
		// First throws when no button sends that message, so a misspelled message fails the test
		// at once.
		return Program.buttons.First(b => b.GetComponent<UIButtonMessage>().functionName == message);
	}

	[Fact]
	public void MenuOpensWithAnimationMusicButtonsAndBanner () {
		LoadMenu();
		Host.Run(1f);
		Assert.True(menu.mainAnim.IsPlaying("main"));
		Assert.True(menu.backgroundMusic.enabled && menu.backgroundMusic.isPlaying);
		// The option button is still hidden 1 s after loading; by 3.5 s all three buttons are
		// active, so they appear between those times.
		Assert.False(menu.optionButton.activeSelf);
		Host.Run(2.5f);
		Assert.True(menu.optionButton.activeSelf && menu.resumeButton.activeSelf && menu.newGameButton.activeSelf);
		Assert.Contains("360 banner", AdManager.Instance.shown);

		// A touch while the menu opens starts no second intro.
		LoadMenu();
		Host.SetTouches(new Touch { phase = TouchPhase.Began });
		Host.Run(0.3f);
		Host.SetTouches();
		Host.Run(3f);
		// Exactly one door sound and one shoot sound were played, in that order, so the touch
		// replayed nothing.
		Assert.Equal(new[] { menu.doorAudio, menu.shootAudio }, menu.audioSource.oneShots);
	}

	[Fact]
	public void NewGameConfirmsYesStartsAFreshGameNoGoesBack () {
		// A saved level of 5 means a game is in progress, which makes New Game ask before
		// overwriting it.
		Save(d => { d.level = 5; d.money = 7; });
		Host.RegisterScene("WeaponSceneLoading", () => Make<WeaponSceneLoading>("Loading"));
		LoadMenu();
		Host.Run(3.5f);

		Tap(Button("NewGame"));
		Host.Run(0.5f);
		Assert.True(menu.newGameConfirm.activeSelf);
		Assert.False(menu.optionButton.activeSelf);
		Tap(Button("DialogNo"));
		Host.Run(1f);
		// Answering No shrinks the dialog back to near zero scale instead of deactivating it.
		Assert.True(menu.newGameConfirm.transform.localScale.x < 0.01f);
		Assert.True(menu.optionButton.activeSelf && menu.resumeButton.activeSelf && menu.newGameButton.activeSelf);
		Assert.Equal(5, Saved().level);

		Tap(Button("NewGame"));
		Tap(Button("DialogYes"));
		// Frames are stepped until the level changes, capped at 10 s of game time, so a stuck flow
		// ends in a failed assertion rather than an endless loop.
		while (Application.loadedLevelName == "MenuScene" && Time.time < 10f)
			Host.Step();
		Assert.Equal("WeaponSceneLoading", Application.loadedLevelName);
		// Yes resets the save to level 1 with the starting 1200 coins.
		Assert.Equal(1, Saved().level);
		Assert.Equal(1200, Saved().money);
		// The loading scene lasts more than 0.4 s and hands over to WeaponScene before 0.6 s.
		Host.Run(0.4f);
		Assert.Equal("WeaponSceneLoading", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("WeaponScene", Application.loadedLevelName);

		// With no saved level there is nothing to confirm: New Game starts at once.
		Save(d => { d.level = 0; d.money = 7; });
		LoadMenu();
		Host.Run(3.5f);
		Tap(Button("NewGame"));
		Host.Run(0.5f);
		Assert.Equal("WeaponSceneLoading", Application.loadedLevelName);
		Assert.Equal(1200, Saved().money);
	}

	[Fact]
	public void EachMenuButtonOpensItsSceneOrQuits () {
		var cases = new[] {
			new[] { "ResumeGame", "WeaponSceneLoading" }, new[] { "Option", "OptionScene" },
			new[] { "HowTo", "HowToLoading" }, new[] { "Credit", "CreditScene" },
			new[] { "Highestscore", "HighestScoreScene" }, new[] { "Shop", "ShopScene" },
		};
		foreach (string[] c in cases) {
			LoadMenu();
			Host.Run(3.5f);
			Tap(Button(c[0]));
			Host.Run(2f);
			Assert.Equal(c[1], Application.loadedLevelName);
		}
		LoadMenu();
		Host.Run(3.5f);
		Tap(Button("Quit"));
		// Quit loads no scene; it only sets the host's quit request.
		Assert.True(Host.quitRequested);
	}
}
