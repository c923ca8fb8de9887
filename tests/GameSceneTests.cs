/*
 * Each test loads the scene through GameScene.Load, drives it on the Host clock with keys,
 * touches, taps and messages, and checks positions, time scale, music, saved money and damage.
 * Started zeroes maxEnemyNumber before running 4.5 seconds, so the intro is over and no zombie
 * spawns; tests about the intro itself load the scene directly instead. Saved data is always set
 * with Save before the scene loads. Damage is measured with DamageProbe, which totals every
 * ApplyDamage message its object receives.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game scene's moving, weapons, skills, pause, back key and hints, driven by keys,
/// taps, touches and the messages its buttons send.</summary>
public class GameSceneTests : WorldTest {
	/// <summary>Records the damage that reaches its object.</summary>
	class DamageProbe : MonoBehaviour {
		public float taken;
		void ApplyDamage (float damage) { taken += damage; }
	}

	/// <summary>The scene after the intro has freed the player, with no zombies spawning.</summary>
	static GameScene Started () {
		GameScene s = GameScene.Load();
		// Set before the clock runs, so no zombie can spawn during the intro.
		s.gameLogic.maxEnemyNumber = 0;
		// The intro test shows the player still paused at 1 second and free by 4.5.
		Host.Run(4.5f);
		return s;
	}

	static void Touch (float x, float y) {
		Host.SetTouches(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
	}

	static void Press (string key) {
		// The key is held for exactly one step, then released.
		Host.SetKey(key, true);
		Host.Step();
		Host.SetKey(key, false);
	}

	static GameObject Weapon (GameScene s, int slot) {
		// The equipped weapon is the first child of its WeaponN slot on the player.
		return s.player.transform.Find("Weapon" + slot).GetChild(0).gameObject;
	}

	static DamageProbe Target (Vector3 position) {
		// Tagged, layered and sized like a zombie so weapons hit it as one, while the damage goes
		// to the probe.
		GameObject target = new GameObject("Target");
		target.tag = "Enemy";
		target.layer = 9;
		target.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);
		target.transform.position = position;
		return target.AddComponent<DamageProbe>();
	}

	[Fact]
	public void IntroShowsTheLevelThenKeysMoveAndTurnThePlayer () {
		GameScene s = GameScene.Load();
		Host.Run(1f);
		Assert.True(s.playerController.paused);
		Assert.True(s.stageStart.numberMesh1.enabled);
		Assert.Equal("digit1", s.stageStart.numberMesh1.material.mainTexture.name);
		Assert.Equal(new[] { "M0", "M9" }, new[] { s.distance.digit1.spriteName, s.distance.digit2.spriteName });
		Host.Run(3.5f);
		Assert.False(s.playerController.paused);

		Host.SetKey("right", true);
		Host.Run(1.25f);
		// Steady walking moves the layers on every frame, the sampling frames too.
		for (int frame = 0; frame < 3; frame++) {
			float patch = s.backpatches[0].localPosition.x;
			Host.Step();
			Assert.NotEqual(patch, s.backpatches[0].localPosition.x);
		}
		Host.SetKey("right", false);
		// Walking right leaves a negative x scale; walking left below turns it back to positive.
		Assert.True(s.player.transform.localScale.x < 0f);
		Assert.Equal(new[] { "M7", "M8" }, new[] { s.distance.digit1.spriteName, s.distance.digit2.spriteName });
		Assert.True(s.backpatches[3].localPosition.x < s.backpatches[0].localPosition.x);
		Assert.True(s.backpatches[0].localPosition.x < 0f);

		float x = s.player.transform.position.x;
		Host.SetKey("left", true);
		Host.Run(0.5f);
		Assert.True(s.player.transform.position.x < x);
		Assert.True(s.player.transform.localScale.x > 0f);
	}

	[Fact]
	public void TouchesMoveOnlyInTheirZonesAndNotPastTheLeftBound () {
		GameScene s = Started();
		// A touch at x 300 and height 30 walks right; x 500 or height 100 lie outside every zone,
		// so x stays the same.
		Touch(300f, 30f);
		Host.Run(0.5f);
		float x = s.player.transform.position.x;
		Assert.True(x > 1f && s.player.transform.localScale.x < 0f);
		Touch(500f, 30f);
		Host.Run(0.5f);
		Touch(300f, 100f);
		Host.Run(0.5f);
		Assert.Equal(x, s.player.transform.position.x);
		Touch(100f, 30f);
		Host.Run(2f);
		// Two seconds of walking left ends near x -2, the left bound.
		Assert.InRange(s.player.transform.position.x, -2.05f, -1.9f);
		Assert.True(s.player.transform.localScale.x > 0f);
	}

	[Fact]
	public void WallsStepByTheLevelsThemeAndFastLayersWrap () {
		// Level 7 picks the StarBattle theme, whose wall is spawned as a clone.
		Save(d => d.level = 7);
		GameScene s = Started();
		Assert.NotNull(GameObject.Find("StarBattleSceneWall(Clone)"));
		Host.SetKey("right", true);
		Host.Run(4f);
		// After four seconds of walking right the walls have stepped from -9 and 9 to 9 and 29,
		// and every patch has wrapped past x 20.
		Assert.Equal(9f, s.wall1.position.x);
		Assert.Equal(29f, s.wall2.position.x);
		Assert.All(s.backpatches, patch => Assert.True(patch.position.x > 20f));
	}

	[Fact]
	public void SavedSlotsBecomeWeaponsThatSwitchFireAndHit () {
		Save(d => d.slot2 = "Rocket");
		GameScene s = Started();
		// The Pistol in the first slot plus the saved Rocket make two weapons.
		Assert.Equal(2, InitiatePlayer.WeaponSum);
		Assert.Equal("PistolIcon(Clone)", s.icons[0].transform.GetChild(0).name);
		Assert.Equal("Rocket(Clone)", Weapon(s, 1).name);
		// Tapping the second icon's child selects weapon 1 and hides slot 0's mesh; the key 1
		// brings slot 0 back.
		Tap(s.icons[1].transform.GetChild(0).gameObject);
		Assert.Equal(1, s.playerController.currentWeapon);
		Assert.False(Weapon(s, 0).GetComponentInChildren<SkinnedMeshRenderer>().enabled);
		Press("1");
		Assert.True(Weapon(s, 0).GetComponentInChildren<SkinnedMeshRenderer>().enabled);

		GameObject zombie = s.gamePool.InitializeZombie1(new Vector3(-3f, 0f, 0f));
		// The zombie is reset before use, and the probe then records what reaches it.
		zombie.SendMessage("ResetStatus", false);
		DamageProbe probe = zombie.AddComponent<DamageProbe>();
		Tap(s.fireButton);
		GameObject bullet = GameObject.Find("Bullet_f(Clone)");
		// The pistol bullet flies left at 20 units a second, toward the zombie at x -3.
		Assert.Equal(-20f, bullet.rigidbody.velocity.x);
		Host.Run(0.1f);
		Assert.StartsWith("MuzzleLength", GameObject.Find("Flash2(Clone)").GetComponent<tk2dSpriteAnimator>().CurrentClipName);
		Host.Run(0.2f);
		Assert.NotNull(GameObject.Find("PistolShell(Clone)"));
		foreach (string effect in new[] { "Blood", "BaoDian", "RailBloodSlow" })
			Assert.NotNull(GameObject.Find(effect + "(Clone)"));
		// One pistol hit is worth 10 damage with no upgrades saved.
		Assert.Equal(10f, probe.taken);

		Host.Run(2f);
		// GameObject.Find sees only active objects, so these nulls mean the bullet and blood were
		// put away; the next shot reuses that very bullet object from the pool.
		Assert.Null(GameObject.Find("Bullet_f(Clone)"));
		Assert.Null(GameObject.Find("Blood(Clone)"));
		Tap(s.fireButton);
		Assert.Same(bullet, GameObject.Find("Bullet_f(Clone)"));
	}

	[Fact]
	public void FireRateAndHarmLevelsSetThePaceAndTheDamage () {
		Save(d => { d.fireRate_level = 10; d.harm_level = 5; });
		GameScene s = Started();
		DamageProbe probe = Target(new Vector3(-3f, 0f, 0f));
		Host.SetKey("k", true);
		Host.Run(1f);
		Host.SetKey("k", false);
		Host.Run(0.5f);
		// The test counts shots as the heat fill times 30, one thirtieth per shot: a fill of 1/3
		// means 10 shots, and at 20 damage each with harm level 5 the probe holds 200.
		int shots = (int)System.Math.Round(s.icons[0].GetComponentInChildren<UISprite>().fillAmount * 30f);
		Assert.InRange(shots, 9, 11);
		Assert.Equal(20f * shots, probe.taken);
	}

	[Fact]
	public void TheSawHurtsOnlyWhatIsInItsReach () {
		Save(d => d.slot1 = "Saw");
		GameScene s = Started();
		DamageProbe far = Target(new Vector3(-6f, 0f, 0f));
		Host.SetKey("k", true);
		Host.Run(1f);
		Assert.Equal(0f, far.taken);
		DamageProbe near = Target(new Vector3(-1.5f, 0f, 0f));
		Host.Run(1f);
		// Once inside the reach, the near target takes at least 40 in one second.
		Assert.True(near.taken >= 40f);
	}

	[Fact]
	public void HeatBuildsToAnOverheatThatStopsFiringUntilItCools () {
		GameScene s = Started();
		Transform overheat = GameObject.Find("Overheat").transform;
		Host.SetKey("k", true);
		// Six and a half seconds of holding fire reach an overheat, which moves the Overheat
		// marker to height 1.2.
		Host.Run(6.5f);
		Assert.True(s.icons[0].overheat);
		Assert.Equal(1.2f, overheat.position.y);
		Host.Run(2f);
		Assert.Null(GameObject.Find("Bullet_f(Clone)"));
		Host.SetKey("k", false);
		// Released for 19 seconds, the heat cools to an empty fill and the marker goes back up to
		// 10.
		Host.Run(19f);
		Assert.False(s.icons[0].overheat);
		Assert.Equal(10f, overheat.position.y);
		Assert.Equal(0f, s.icons[0].GetComponentInChildren<UISprite>().fillAmount);
	}

	[Fact]
	public void BulletTimeSlowsTimeAndSwapsTheMusicUntilPressedAgain () {
		GameScene s = Started();
		WeaponController weapon = Weapon(s, 0).GetComponent<WeaponController>();
		weapon.fireAudioSlow = new AudioClip();
		s.player.SendMessage("BulletTime");
		// Bullet time runs the clock at a fifth of normal speed and swaps the main music for its
		// own.
		Assert.Equal(0.2f, Time.timeScale);
		Assert.True(s.skills.bulletTimeMusic.audio.isPlaying);
		Assert.False(s.music.audio.isPlaying);
		Press("k");
		// While slowed, firing plays the weapon's slow clip as its last one-shot.
		Assert.Same(weapon.fireAudioSlow, weapon.audio.oneShots.Last());
		Host.Run(2f);
		Assert.InRange(s.skills.skillBar.sliderValue, 0.8f, 0.85f);

		s.player.SendMessage("BulletTime");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(s.music.audio.isPlaying);
		Assert.False(s.skills.bulletTimeMusic.audio.isPlaying);
		float bar = s.skills.skillBar.sliderValue;
		Host.Run(1f);
		// A second press restores time scale 1 and the music, and the bar starts refilling.
		Assert.True(s.skills.skillBar.sliderValue > bar);
	}

	[Fact]
	public void ChronosphereFreezesZombiesAndSpawningForPointsByLevel () {
		Save(d => d.chronosphere_level = 4);	// 48 - 4 * 3 = 36 points a second: 150 last 4.2 s
		GameScene s = Started();
		s.gameLogic.maxEnemyNumber = 8;
		GameObject zombie = s.gamePool.InitializeZombie1(new Vector3(6f, 0f, 0f));
		zombie.SendMessage("ResetStatus", false);
		s.player.SendMessage("Chronosphere");
		Host.Run(4f);
		// Four seconds in, the zombie is frozen at x 6 and no new enemy has spawned despite
		// maxEnemyNumber 8; by 4.5 seconds the skill has run out and the zombie and music move
		// again.
		Assert.Equal(6f, zombie.transform.position.x);
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
		Assert.True(s.skills.chronosphereMusic.audio.isPlaying);
		Host.Run(0.5f);
		Assert.True(zombie.transform.position.x < 6f);
		Assert.True(s.music.audio.isPlaying);
		Host.Run(3f);
		Assert.True(GameObject.FindGameObjectsWithTag("Enemy").Length > 1);
	}

	[Fact]
	public void ASkillEndsWhenItsPointsRunOutToExactlyZero () {
		Save(d => d.chronosphere_level = 6);	// 30 points a second: 0.5 a frame, 150 to 0 in 5 s
		GameScene s = Started();
		s.player.SendMessage("Chronosphere");
		Host.Run(5.5f);
		// Half a second past the 5-second drain gives the skill time to reach zero and end with
		// status 0.
		Assert.Equal(0, s.skills.skillStatus);
	}

	[Fact]
	public void SkillsNeedAFreePlayerAndEndByACancelTouchThenWaitTheirInterval () {
		GameScene s = GameScene.Load();
		Host.Run(1f);
		s.player.SendMessage("BulletTime");
		// BulletTime is refused while the intro still holds the player.
		Assert.Equal(1f, Time.timeScale);
		Host.Run(3.5f);
		s.player.SendMessage("Chronosphere");
		// A touch at height 100 leaves the skill on with status 2; one at height 360 cancels it.
		Touch(240f, 100f);
		Host.Step();
		Assert.Equal(2, s.skills.skillStatus);
		Touch(240f, 360f);
		Host.Step();
		Host.SetTouches();
		Assert.Equal(0, s.skills.skillStatus);
		Assert.True(s.music.audio.isPlaying);
		s.player.SendMessage("Chronosphere");
		// Right after the cancel the skill is refused; 2.1 seconds later it starts again.
		Assert.Equal(0, s.skills.skillStatus);
		Host.Run(2.1f);
		s.player.SendMessage("Chronosphere");
		Assert.Equal(2, s.skills.skillStatus);
	}

	[Fact]
	public void PauseStopsTimeAndShowsItsMenuUntilResumed () {
		GameScene s = Started();
		s.pause.SendMessage("PauseGame");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(s.playerController.paused);
		Assert.True(s.pause.pauseMesh.enabled && s.pause.resumeButton.activeSelf);
		Assert.False(s.music.audio.isPlaying);
		s.pause.SendMessage("ResumeGame");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(s.playerController.paused);
		Assert.True(s.music.audio.isPlaying);
		Host.Run(0.5f);
		Assert.False(s.pause.pauseMesh.enabled);
	}

	[Fact]
	public void RetryAndMenuSaveTheMoneyAndLeave () {
		GameScene s = Started();
		s.player.SendMessage("GetMoney", 100);
		s.pause.SendMessage("PauseGame");
		s.pause.SendMessage("Retry");
		Host.Run(1f);
		Assert.Equal("WeaponSceneLoading", Application.loadedLevelName);
		Assert.Equal(1320, Saved().money);	// 1200 + 100 and 20 % for full health

		s = Started();
		s.player.SendMessage("GetMoney", 50);
		s.pause.SendMessage("GoToMenu");
		Host.Run(0.5f);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		// 1320 from the retry, plus 50 earned and the same 20 % bonus of 10.
		Assert.Equal(1380, Saved().money);
	}

	[Fact]
	public void PauseWaitsForTheIntroAndPauseAndBackKeyGiveBackTheSkillsTimeScale () {
		GameScene s = GameScene.Load();
		Host.Run(1f);
		s.pause.SendMessage("PauseGame");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(s.pause.pauseMesh.enabled);
		Host.Run(3.5f);
		s.player.SendMessage("BulletTime");
		s.pause.SendMessage("PauseGame");
		s.pause.SendMessage("ResumeGame");
		// Resuming gives back bullet time's 0.2 rather than 1, and NoQuit after the back key does
		// the same.
		Assert.Equal(0.2f, Time.timeScale);
		Press("escape");
		Assert.Equal(0f, Time.timeScale);
		Host.Step();
		s.quit.SendMessage("NoQuit");
		Assert.Equal(0.2f, Time.timeScale);
	}

	[Fact]
	public void BackKeyStopsTimeAndMusicUntilNoAndYesQuits () {
		GameScene s = Started();
		Press("escape");
		Assert.True(s.quit.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(s.music.audio.isPlaying);
		Host.Step();
		s.quit.SendMessage("NoQuit");
		Assert.False(s.quit.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(s.music.audio.isPlaying);
		// NoQuit hides the dialog and restores time and music without quitting; only YesQuit
		// requests the quit.
		Assert.False(Host.quitRequested);
		Press("escape");
		Host.Step();
		s.quit.SendMessage("YesQuit");
		Assert.True(Host.quitRequested);
	}

	[Fact]
	public void HintResumesTheGameAndGoes () {
		GameScene s = GameScene.Load();
		Host.Run(0.5f);
		// Time is stopped by hand so that ResumeGame restoring it to 1 can be seen.
		Time.timeScale = 0f;
		s.hints.SendMessage("ResumeGame");
		Host.Step();
		Assert.False(s.playerController.paused);
		Assert.Equal(1f, Time.timeScale);
		// A destroyed UnityEngine.Object compares as false, so this checks that the hints object
		// has been destroyed.
		Assert.False(s.hints);
	}
}
