/*
 * Plays GameScene through the simulated host. Begin loads the scene and runs its 4.5 s intro.
 * Tests then move the player by setting his position, press keys through Host.SetKey, send
 * ApplyDamage and other messages, and poll with RunUntil. Zombies are looked up by the "Enemy" tag
 * every time rather than kept in a list. Assertions read the health bar, the digit sprites, the
 * stage clear and game over components, and the save.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game scene's zombies, explosions, stage clear, game over and endless mode.</summary>
public class ZombieTests : WorldTest {
	GameScene scene;

	static GameObject[] Zombies () {
		// FindGameObjectsWithTag returns only active objects, so a zombie deactivated on death
		// stops counting.
		return GameObject.FindGameObjectsWithTag("Enemy");
	}

	static bool RunUntil (Func<bool> done, float seconds) {
		// Time is counted in 1/60 s per step, so a 3 s limit allows up to 180 steps; done is
		// checked once more at the end so the caller can assert the result.
		for (float t = 0f; t < seconds && !done(); t += 1f / 60f)
			Host.Step();
		return done();
	}

	/// <summary>Loads the scene and runs the intro until StageStart frees the player.</summary>
	void Begin () {
		scene = GameScene.Load();
		Host.Run(4.5f);
	}

	GameObject FirstZombie () {
		// Fails if no zombie appears within 3 s.
		Assert.True(RunUntil(() => Zombies().Length > 0, 3f));
		return Zombies()[0];
	}

	void MovePlayer (float x) {
		scene.player.transform.position = new Vector3(x, 0f, 0f);
		// The position is set directly, and one frame lets the scene's scripts react to it.
		Host.Step();
	}

	/// <summary>Turns the player toward the zombie (his x scale 1 faces -x) and holds fire.</summary>
	void ShootAt (GameObject zombie, bool hold = true) {
		// Right is held for a single frame and only when the zombie is to the player's right.
		if (zombie.transform.position.x > scene.player.transform.position.x) {
			Host.SetKey("right", true);
			Host.Step();
			Host.SetKey("right", false);
		}
		Host.SetKey("k", true);
		Host.Step();
		// With hold false, k is released after one frame, giving a single shot, as the rocket
		// tests need.
		Host.SetKey("k", hold);
	}

	void Die () {
		scene.player.SendMessage("ApplyDamage", 1000f);
		scene.player.SendMessage("ApplyDamage", 1f);
	}

	/// <summary>Walks to the boss warning, kills the boss and reaches the goal (level 1: 90).</summary>
	void ClearStage () {
		MovePlayer(80f);
		// Just after the intro the boss is the only zombie, so Single finds it and fails if any
		// other zombie is present.
		Zombies().Single().SendMessage("ApplyDamage", 1000f);
		MovePlayer(90f);
	}

	[Fact]
	public void ZombiesComeAfterSixSecondsWalkInAndBite () {
		Begin();
		// 4.5 s + 1.4 s = 5.9 s after loading there is still no zombie; FirstZombie then waits up
		// to 3 s more.
		Host.Run(1.4f);
		Assert.Empty(Zombies());
		GameObject zombie = FirstZombie();
		float offset = (float)Math.Round(zombie.transform.position.x - scene.player.transform.position.x);
		// After rounding, the offset is 12 to 14 ahead of the player or 7 to 8 behind him.
		Assert.Contains(offset, new[] { 12f, 13f, 14f, -8f, -7f });

		Assert.True(RunUntil(() => scene.healthBar.sliderValue < 1f, 15f));
		// One bite takes 0.1 off the health bar, and the biter stands within 1.2 of the player.
		Assert.Equal(0.9f, scene.healthBar.sliderValue, 3);
		Assert.Contains(Zombies(), z => Mathf.Abs(z.transform.position.x - scene.player.transform.position.x) <= 1.2f);
	}

	[Fact]
	public void ShotZombieDiesPaysAndFreesItsSlot () {
		Begin();
		// With the cap at 1, no second zombie appears in the next 3.5 s while the first is alive.
		scene.gameLogic.maxEnemyNumber = 1;
		GameObject zombie = FirstZombie();
		Host.Run(3.5f);
		Assert.Single(Zombies());
		Assert.Equal("D0", scene.money.digit4.spriteName);

		ShootAt(zombie);
		// The zombie is still alive after 1 s of firing, so it takes several hits.
		Host.Run(1f);
		Assert.True(zombie.activeSelf);
		Assert.True(RunUntil(() => !zombie.activeSelf, 5f));
		Host.SetKey("k", false);
		// The money digit goes from D0 to D1 for the kill.
		Assert.Equal("D1", scene.money.digit4.spriteName);
		// The freed slot lets a different zombie spawn within 3.5 s.
		Assert.True(RunUntil(() => Zombies().Any(z => z != zombie), 3.5f));
	}

	[Fact]
	public void BossWarningAndBossComeNearTheEnd () {
		Begin();
		// At x 76 the warning shows and the boss spawns with double scale between 85.5 and 90.
		MovePlayer(76f);
		Assert.True(scene.playerController.warningTexture.gameObject.activeSelf);
		GameObject boss = Zombies().Single();
		Assert.Equal(2f, Mathf.Abs(boss.transform.localScale.x));
		Assert.InRange(boss.transform.position.x, 85.5f, 90f);

		// 100 damage leaves the boss alive; the further 900 kills him and sets the static
		// isBossKilled.
		boss.SendMessage("ApplyDamage", 100f);
		Assert.False(PlayerController.isBossKilled);
		boss.SendMessage("ApplyDamage", 900f);
		Assert.True(PlayerController.isBossKilled);
		Host.Run(8f);
		Assert.Empty(Zombies());
		Assert.False(scene.playerController.warningTexture.gameObject.activeSelf);
	}

	[Fact]
	public void ABossSignalledUnderTheChronosphereComesWhenItEnds () {
		Begin();
		// A cap of 0 keeps normal zombies out, so the only zombie that can appear is the boss.
		scene.gameLogic.maxEnemyNumber = 0;
		scene.player.SendMessage("Chronosphere");
		MovePlayer(76f);
		// Under the Chronosphere the boss is held back for at least 1 s and appears within the
		// following 4 s.
		Host.Run(1f);
		Assert.Empty(Zombies());
		Assert.True(RunUntil(() => Zombies().Length == 1, 4f));
		Assert.Equal(2f, Mathf.Abs(Zombies()[0].transform.localScale.x));
	}

	[Fact]
	public void StageClearRanksSavesTheLevelAndMoneyAndGoesOn () {
		Begin();
		ClearStage();
		Host.Run(4f);
		StageClear clear = scene.stageClear;
		// At full health the clear shows all five stars and a gold cup.
		Assert.All(new[] { clear.star1Mesh, clear.star2Mesh, clear.star3Mesh, clear.star4Mesh, clear.star5Mesh, clear.cupMesh },
			star => Assert.True(star.enabled));
		Assert.Equal("gold", clear.cupMesh.material.mainTexture.name);
		Assert.True(clear.continueButton.activeSelf);
		// Level 1 becomes 2, and money gains 12 where the hurt run in the next test gains 11.
		Assert.Equal(2, Saved().level);
		Assert.Equal(1200 + 10 + 2, Saved().money);

		// After the clear the camera stays put while the player walks on past it.
		float cameraX = scene.cameraShake.transform.position.x;
		Host.Run(1f);
		Assert.Equal(cameraX, scene.cameraShake.transform.position.x);
		Assert.True(scene.player.transform.position.x > cameraX + 1f);

		clear.SendMessage("NextStage");
		Host.Run(1f);
		Assert.Equal("WeaponSceneLoading", Application.loadedLevelName);
	}

	[Fact]
	public void HurtPlayerGetsFewerStarsASilverCupAndCanGoToTheMenu () {
		Begin();
		// Losing 35 health leaves three stars and a silver cup.
		scene.player.SendMessage("ApplyDamage", 35f);
		ClearStage();
		Host.Run(4f);
		StageClear clear = scene.stageClear;
		Assert.True(clear.star3Mesh.enabled);
		Assert.False(clear.star4Mesh.enabled);
		Assert.Equal("silver", clear.cupMesh.material.mainTexture.name);
		Assert.Equal(1200 + 10 + 1, Saved().money);

		clear.SendMessage("GoToMenu");
		Host.Run(1f);
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void DyingShowsGameOverStopsZombiesAndRetryReloads () {
		Begin();
		GameObject zombie = FirstZombie();
		Die();
		// The zombie's x is taken after death; it is unchanged 3 s later, so zombies stop on game
		// over.
		float zombieX = zombie.transform.position.x;
		Host.Run(2.5f);
		// Text and menu mesh are shown by 2.5 s; the buttons appear between 2.5 s and 3 s.
		Assert.True(scene.gameOver.textMesh.enabled && scene.gameOver.menuMesh.enabled);
		Assert.False(scene.gameOver.retryButton.activeSelf);
		Host.Run(0.5f);
		Assert.True(scene.gameOver.retryButton.activeSelf && scene.gameOver.menuButton.activeSelf);
		Assert.Equal(zombieX, zombie.transform.position.x);

		scene.gameOver.SendMessage("Retry");
		Host.Run(1f);
		Assert.Equal("WeaponSceneLoading", Application.loadedLevelName);
	}

	[Fact]
	public void RecoverRevivesForCoinsAndWithoutThemOpensTheShop () {
		Save(d => d.money = 6000);
		Begin();
		GameObject zombie = FirstZombie();
		Die();
		Host.Run(3f);
		// With 6000 coins, Recover takes 5000, refills the health bar and hides Retry; the nearby
		// zombie is gone within 1 s.
		scene.gameOver.SendMessage("RecoverButton");
		Host.Step();
		Assert.Equal(1f, scene.healthBar.sliderValue);
		Assert.Equal(1000, Saved().money);
		Assert.False(scene.gameOver.retryButton.activeSelf);
		Host.Run(1f);
		Assert.False(zombie.activeSelf);

		Die();
		Host.Run(3f);
		// With only 1000 coins left, Recover opens the shop instead.
		scene.gameOver.SendMessage("RecoverButton");
		Host.Run(2f);
		Assert.Equal("ShopScene", Application.loadedLevelName);
	}

	[Fact]
	public void RocketHittingAZombieExplodesKillsAndShakesTheCamera () {
		// Damage 10 + 95 * 2 = 200.
		Save(d => { d.slot1 = "Rocket"; d.harm_level = 95; });
		Begin();
		GameObject zombie = FirstZombie();
		ShootAt(zombie, false);
		// GameObject.Find gives null until an explosion exists, and Unity's implicit bool
		// conversion turns that into false.
		Assert.True(RunUntil(() => GameObject.Find("Explosion(Clone)"), 2f));
		Assert.Equal("Explosion", GameObject.Find("Explosion(Clone)").GetComponent<tk2dSpriteAnimator>().CurrentClipName);
		Host.Step();
		// One frame after the blast the camera shakes vertically; 0.6 s later it is back at y 0
		// and at the player's x.
		Assert.NotEqual(0f, scene.cameraShake.transform.position.y);

		Host.Run(0.6f);
		Assert.False(zombie.activeSelf);
		Assert.Equal("D1", scene.money.digit4.spriteName);
		Assert.Equal(0f, scene.cameraShake.transform.position.y);
		Assert.Equal(scene.player.transform.position.x, scene.cameraShake.transform.position.x);
	}

	[Fact]
	public void BlastOnTheGroundHurtsZombiesLessFurtherAway () {
		// Damage 10 + 95 * 2 = 200: a zombie near the blast dies, one at its edge gets about 70.
		Save(d => { d.slot1 = "Rocket"; d.harm_level = 95; });
		Begin();
		scene.gameLogic.maxEnemyNumber = 2;
		// The tagged ground at x -4 gives the rocket a surface to explode on.
		GameObject ground = new GameObject("Ground");
		ground.tag = "SurfaceCollider";
		ground.AddComponent<BoxCollider>();
		ground.transform.position = new Vector3(-4f, 0f, 0f);
		Assert.True(RunUntil(() => Zombies().Length == 2, 5f));
		GameObject near = Zombies()[0], far = Zombies()[1];
		// The near zombie is 0.5 from the ground and the far one 2 away, so only the near one
		// dies.
		near.transform.position = new Vector3(-4.5f, 0f, 0f);
		far.transform.position = new Vector3(-6f, 0f, 0f);

		ShootAt(near, false);
		Assert.True(RunUntil(() => GameObject.Find("Explosion(Clone)"), 1f));
		Host.Run(0.6f);
		Assert.False(near.activeSelf);
		Assert.True(far.activeSelf);
	}

	[Fact]
	public void EndlessRunHasNoBossNoClearCountsTheDistanceAndSpeedsUp () {
		Save(d => d.endLessScene = true);
		Begin();
		PlayerController.isBossKilled = true;
		MovePlayer(500f);
		// Spawns start after 6 s; at 500 one comes every 1.5 s instead of every 3 s.
		Host.Run(6.5f);
		// At least four zombies have come by 6.5 s, none of them with a boss's double scale, and
		// there is no warning and no clear.
		Assert.True(Zombies().Length >= 4);
		Assert.DoesNotContain(Zombies(), z => Mathf.Abs(z.transform.localScale.y) == 2f);
		Assert.False(scene.playerController.warningTexture.gameObject.activeSelf);
		Assert.False(scene.stageClear.textMesh.enabled);
		// At x 500, digit1 to digit3 read M0, M0, M5.
		Assert.Equal(new[] { "M0", "M0", "M5" },
			new[] { scene.distance.digit1, scene.distance.digit2, scene.distance.digit3 }.Select(s => s.spriteName));
	}

	[Fact]
	public void EndlessZombiesComeFromTheirOwnTableAndBiteWithTheirOwnDamage () {
		Save(d => d.endLessScene = true);
		// A fixed seed makes the endless spawn types repeat from run to run.
		UnityEngine.Random.seed = 3;
		scene = GameScene.Load();
		foreach (GameObject prefab in new[] { scene.gamePool.zombie1, scene.gamePool.zombie2, scene.gamePool.zombie3, scene.gamePool.zombie4,
				scene.gamePool.zombie5, scene.gamePool.zombie6, scene.gamePool.zombie7, scene.gamePool.zombie8 })
			prefab.GetComponent<ZombieController>().endlessDamage = 25f;
		Host.Run(4.5f);
		Assert.True(RunUntil(() => scene.healthBar.sliderValue < 1f, 20f));
		Assert.Equal(0.75f, scene.healthBar.sliderValue, 3);
		// The level-1 table has only the first two types.
		Assert.Contains(Zombies(), z => !z.name.StartsWith("Zombie1") && !z.name.StartsWith("Zombie2"));
	}

	[Fact]
	public void EndlessGameOverKeepsTheThreeBestDistances () {
		// Each run resets the table to 300/200/100, dies at the given x and retries, so every call
		// starts from the same bests.
		int[] Run (int distance) {
			Save(d => {
				d.endLessScene = true;
				d.endLessSceneDistance0 = 300;
				d.endLessSceneDistance1 = 200;
				d.endLessSceneDistance2 = 100;
			});
			Begin();
			MovePlayer(distance);
			Die();
			scene.gameOver.SendMessage("Retry");
			Host.Run(1.5f);
			GameData saved = Saved();
			return new[] { saved.endLessSceneDistance0, saved.endLessSceneDistance1, saved.endLessSceneDistance2, saved.endLessSceneDistance };
		}
		// 400 goes to the top and pushes 100 out; 250 and 150 take the second and third places.
		Assert.Equal(new[] { 400, 300, 200, 300 }, Run(400));
		Assert.Equal(new[] { 300, 250, 200, 300 }, Run(250));
		Assert.Equal(new[] { 300, 200, 150, 300 }, Run(150));
		// 50 is below every entry, and 200, which equals an existing entry, is not added a second
		// time, so the table stays as it was.
		Assert.Equal(new[] { 300, 200, 100, 300 }, Run(50));
		Assert.Equal(new[] { 300, 200, 100, 300 }, Run(200));
	}
}
