/*
 * Builds the game scene in code and returns handles to its parts. Load registers a factory under
 * "GameScene" that stores the new instance in current, registers the weapon, icon and wall prefabs
 * as resources, then loads the level and returns current. The constructor creates each object and
 * sets each component field in an order where anything referenced already exists: data and quit
 * objects, music, camera and walls, background, buttons, the player and its controllers, the pool
 * with its prefabs, then the menus. The menus all share the player controller, the health bar or
 * the music object, and tests drive the scene through the public fields.
 */
using System.Linq;
using UnityEngine;
using static WorldTest;

/// <summary>
/// The game scene as a test sets it up: only the objects that the game scene's scripts look up,
/// with their names and tags, and the prefabs that InitiatePlayer, GamePool, PoolController and
/// BackgroundController take. Load() registers it as "GameScene" and loads it.
/// </summary>
public class GameScene {
	/// <summary>
	/// Written by the factory that Load registers, so after each Load it holds the scene that load
	/// built.
	/// </summary>
	public static GameScene current;
	public GameDataManager data;
	public GameObject player, pool, quit, cameraShake, mainCamera, weaponButton, fireButton, hints, mask;
	public PlayerController playerController;
	public SkillsController skills;
	public MoneyDisplay money;
	public DistanceController distance;
	public GamePool gamePool;
	public PoolController poolController;
	public GameLogic gameLogic;
	public GameOver gameOver;
	public StageClear stageClear;
	public GamePause pause;
	public StageStart stageStart;
	public Music music, gameOverMusic;
	/// <summary>
	/// Four slots, filled in the constructor with ids 0 to 3 on objects named Weapon1Button to
	/// Weapon4Button, so icons[1] is Weapon2Button with id 1.
	/// </summary>
	public IconController[] icons = new IconController[4];
	public UISlider healthBar;
	/// <summary>
	/// Patch0 to Patch4 under the background, the same transforms handed to BackGroundMove's
	/// backpatch0 to backpatch4.
	/// </summary>
	public Transform[] backpatches;
	/// <summary>
	/// Tagged wall1 and wall2 and placed at x -9 and 9, 18 units apart, before BackGroundMove
	/// receives them.
	/// </summary>
	public Transform wall1, wall2;

	public static GameScene Load () {
		// The factory and the resources are both registered before LoadLevel, so both exist when
		// the level builds; Load then returns whatever the factory stored in current.
		Host.RegisterScene("GameScene", () => current = new GameScene());
		RegisterPrefabs();
		Host.LoadLevel("GameScene");
		return current;
	}

	/// <summary>
	/// Creates an empty named object under parent, for sub-objects that scripts or tests find by
	/// name, such as Weapon0 under the player or Heat under an icon.
	/// </summary>
	static GameObject Child (string name, Transform parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	/// <summary>A hidden mesh with its animation, as the menus' pieces are.</summary>
	static SkinnedMeshRenderer Piece (string name, out Animation animation) {
		SkinnedMeshRenderer mesh = Make<SkinnedMeshRenderer>(name);
		mesh.enabled = false;
		// One clip set covers every menu piece, so the same helper serves the game-over, clear,
		// pause and start menus.
		animation = Anim(mesh.gameObject, "start", "clear", "retry", "menu", "continue", "resume");
		return mesh;
	}

	/// <summary>
	/// Returns the collider so callers can also hand it to a script, as the fire bullet and the
	/// rocket do.
	/// </summary>
	static BoxCollider Box (GameObject go, Vector3 size) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		return box;
	}

	/// <summary>
	/// Each weapon yields two prefabs: a model with Mesh, Muzzle, Shell and Bullet children
	/// registered under PlayerModels/, and an icon with Heat and Text children under Icons2/. Each
	/// theme then gets one wall prefab under BackGround/, named after the theme plus SceneWall.
	/// </summary>
	static void RegisterPrefabs () {
		foreach (string weapon in new[] { "Pistol", "Rocket", "Saw" }) {
			GameObject model = Host.Prefab(weapon);
			Child("Mesh", model.transform).AddComponent<SkinnedMeshRenderer>();
			Transform muzzle = Child("Muzzle", model.transform).transform;
			Transform shell = Child("Shell", model.transform).transform;
			Transform bullet = Child("Bullet", model.transform).transform;
			Anim(model, "fire", "idle", "run", "hurt", "dead");
			model.AddComponent<AudioSource>();
			// The scripts take different points: Pistol gets muzzle, shell and bullet, Rocket gets
			// muzzle and bullet, and Saw's script gets none.
			if (weapon == "Pistol") {
				PistolScript pistol = model.AddComponent<PistolScript>();
				pistol.MuzzleflashPos = muzzle;
				pistol.bulletPos = shell;
				pistol.bullet_fPos = bullet;
			} else if (weapon == "Rocket") {
				RocketScript rocket = model.AddComponent<RocketScript>();
				rocket.muzzleflahPos = muzzle;
				rocket.bulletPos = bullet;
			} else {
				model.AddComponent<SawScript>();
			}
			// The saw's 2-unit reach against the guns' 20 is what the saw test relies on, hitting
			// a target placed near the player but not one far away.
			model.AddComponent<WeaponController>().range = weapon == "Saw" ? 2f : 20f;
			Host.RegisterResource("PlayerModels/" + weapon, model);

			GameObject icon = Host.Prefab(weapon + "Icon");
			icon.AddComponent<UIButtonMessage>();
			// Heat starts empty, so the fill the tests read counts only shots fired during the
			// test.
			Child("Heat", icon.transform).AddComponent<UISprite>().fillAmount = 0f;
			Child("Text", icon.transform);
			Host.RegisterResource("Icons2/" + weapon, icon);
		}
		// Four themes with one wall prefab each; the level 7 test expects the StarBattle wall to
		// be spawned.
		foreach (string theme in new[] { "Steelmaking", "StarBattle", "Ruins", "AncientCastle" })
			Host.RegisterResource("BackGround/" + theme + "SceneWall", Host.Prefab(theme + "SceneWall"));
	}

	/// <summary>A flash or explosion: a sprite animator and a light that flares.</summary>
	static GameObject Flash (string name) {
		GameObject flash = Host.Prefab(name);
		flash.AddComponent<tk2dSpriteAnimator>();
		flash.AddComponent<Light>();
		flash.AddComponent<lightShadow>().time0 = 0.2f;
		return flash;
	}

	/// <summary>
	/// A spent shell: a physical body with a 0.1 box collider and BulletShells holding two clips,
	/// used for the pool's pistol, rifle and shotgun shells.
	/// </summary>
	static GameObject Shell (string name) {
		GameObject shell = Host.Prefab(name);
		shell.AddComponent<Rigidbody>();
		Box(shell, Vector3.one * 0.1f);
		shell.AddComponent<BulletShells>().bulletShellClip = new[] { new AudioClip(), new AudioClip() };
		return shell;
	}

	/// <summary>A zombie: tag Enemy, layer 9, a collider and a sound on the root; the model child
	/// holds the animation, whose attack clip calls ZombieAttack.Attack with a damage of 10.</summary>
	public static GameObject Zombie (string name) {
		GameObject zombie = Host.Prefab(name);
		zombie.tag = "Enemy";
		zombie.layer = 9;
		Box(zombie, new Vector3(1f, 2f, 1f));
		zombie.AddComponent<AudioSource>();
		GameObject model = Child("Model", zombie.transform);
		Animation animation = Anim(model, "walk", "dead");
		AnimationClip attack = new AnimationClip { length = 1f };
		attack.AddEvent(new AnimationEvent { time = 0.5f, functionName = "Attack", stringParameter = "10" });
		animation.AddClip(attack, "attack");
		// ZombieAttack sits on the model child beside the Animation, since animation events reach
		// scripts on the Animation's own object, while ZombieController stays on the tagged root.
		model.AddComponent<ZombieAttack>();
		zombie.AddComponent<ZombieController>();
		return zombie;
	}

	GameScene () {
		data = Make<GameDataManager>("GameDataManager");
		data.tag = "GameDataManager";
		quit = new GameObject("Quit");
		quit.AddComponent<QuitScript>();
		// The key script lives on the data object and gets the Quit object, which the back-key
		// tests show, answer with NoQuit or YesQuit, and hide.
		AndeoidKeyScript key = data.gameObject.AddComponent<AndeoidKeyScript>();
		key.quit = quit;

		Transform musicController = new GameObject("MusicController").transform;
		musicController.tag = "MusicController";
		// Every music object, including the skill music built later, is a child of the tagged
		// MusicController.
		music = MusicObject("Music", musicController);
		gameOverMusic = MusicObject("GameOverMusic", musicController);

		mainCamera = new GameObject("MainCamera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraController>();
		cameraShake = new GameObject("CameraShake");
		cameraShake.tag = "CameraShake";
		cameraShake.AddComponent<CameraController>();
		cameraShake.AddComponent<BackgroundController>();
		// The main camera hangs under CameraShake, so moving the shake object moves the camera
		// with it.
		mainCamera.transform.parent = cameraShake.transform;
		mask = new GameObject("Color Mask");
		wall1 = new GameObject("wall1").transform;
		wall1.tag = "wall1";
		wall1.position = new Vector3(-9f, 0f, 0f);
		wall2 = new GameObject("wall2").transform;
		wall2.tag = "wall2";
		wall2.position = new Vector3(9f, 0f, 0f);
		Make<AudioSource>("BulletShellsAudio").tag = "BulletShellsAudio";

		BackGroundMove background = Make<BackGroundMove>("BackGround");
		// BackGroundMove's backGround is its own object, which is also the parent of all five
		// patches.
		background.backGround = background.transform;
		background.wall1 = wall1;
		background.wall2 = wall2;
		background.moveSpeed = 0.05f;
		backpatches = Enumerable.Range(0, 5).Select(i => Child("Patch" + i, background.transform).transform).ToArray();
		background.backpatch0 = backpatches[0];
		background.backpatch1 = backpatches[1];
		background.backpatch2 = backpatches[2];
		background.backpatch3 = backpatches[3];
		background.backpatch4 = backpatches[4];

		weaponButton = new GameObject("WeaponButton");
		weaponButton.tag = "WeaponButton";
		for (int i = 0; i < 4; i++) {
			icons[i] = Make<IconController>("Weapon" + (i + 1) + "Button", weaponButton.transform);
			icons[i].id = i;
		}
		// These four are only found by name; MiddlePoint and DirectionRange sit 2 units apart on x
		// at height -1, and the overheat test reads Overheat's height.
		new GameObject("FlashButton");
		new GameObject("MiddlePoint").transform.position = new Vector3(0f, -1f, 0f);
		new GameObject("DirectionRange").transform.position = new Vector3(2f, -1f, 0f);
		new GameObject("Overheat");

		player = new GameObject("Player");
		player.tag = "Player";
		// Four empty slots, Weapon0 to Weapon3; the tests read each slot's first child as the
		// weapon in it.
		Transform[] weapons = Enumerable.Range(0, 4).Select(i => Child("Weapon" + i, player.transform).transform).ToArray();
		fireButton = new GameObject("FireButton");
		fireButton.tag = "FireButton";
		// Tapping the fire button sends Fire to the player object, where PlayerController is added
		// below.
		UIButtonMessage fire = fireButton.AddComponent<UIButtonMessage>();
		fire.target = player;
		fire.functionName = "Fire";

		GameObject pauseObject = new GameObject("GamePause");
		GameObject gameOverObject = new GameObject("GameOver");
		GameObject stageClearObject = new GameObject("StageClear");
		stageClearObject.AddComponent<AudioSource>();
		GameObject itemUp = new GameObject("ItemUp");
		Anim(itemUp, "start");
		// ItemUp's meshRenderer is the SkinnedMeshRenderer on its own object, beside a start
		// animation.
		itemUp.AddComponent<ItemUp>().meshRenderer = itemUp.AddComponent<SkinnedMeshRenderer>();

		playerController = player.AddComponent<PlayerController>();
		playerController.playerWeapons = weapons;
		// The health bar is shared: the player controller, MoneyDisplay and StageClear all take
		// this same slider.
		healthBar = Make<UISlider>("HealthBar");
		playerController.healthBar = healthBar;
		playerController.GameOverMenu = gameOverObject;
		playerController.StageClearMenu = stageClearObject;
		playerController.music = music;
		playerController.gameover = gameOverMusic;
		playerController.playerAudioSource = player.AddComponent<AudioSource>();
		playerController.itemUp = itemUp;
		playerController.warningTexture = Make<UITexture>("Warning");
		playerController.warningTexture.gameObject.SetActive(false);
		playerController.warningAudio = Make<AudioSource>("WarningAudio");

		distance = player.AddComponent<DistanceController>();
		money = player.AddComponent<MoneyDisplay>();
		money.health = healthBar;
		// Twelve sprites are split in order: Digit0 to Digit5 become distance.digit1 to digit6 and
		// Digit6 to Digit11 become money.digit1 to digit6, so Digit6 is money.digit1.
		UISprite[] digits = Enumerable.Range(0, 12).Select(i => Make<UISprite>("Digit" + i)).ToArray();
		distance.digit1 = digits[0]; distance.digit2 = digits[1]; distance.digit3 = digits[2];
		distance.digit4 = digits[3]; distance.digit5 = digits[4]; distance.digit6 = digits[5];
		money.digit1 = digits[6]; money.digit2 = digits[7]; money.digit3 = digits[8];
		money.digit4 = digits[9]; money.digit5 = digits[10]; money.digit6 = digits[11];

		skills = player.AddComponent<SkillsController>();
		skills.music = music;
		skills.skillBar = Make<UISlider>("SkillBar");
		skills.theLight = Make<Light>("Light");
		skills.bulletskillMusic = Make<AudioSource>("BulletSkillSound");
		skills.chronoskillMusic = Make<AudioSource>("ChronoSkillSound");
		skills.bulletTimeMusic = MusicObject("BulletTimeMusic", musicController);
		skills.chronosphereMusic = MusicObject("ChronoMusic", musicController);
		skills.chronosphereMusic2 = MusicObject("ChronoMusic2", musicController);
		skills.centerTop = new GameObject("CenterTop").transform;
		skills.centerTop.position = new Vector3(1f, 3f, 0f);
		skills.centerBottom = new GameObject("CenterBottom").transform;
		skills.centerBottom.position = new Vector3(-1f, 1f, 0f);
		// Both skill buttons get a Sprite child with an animation and a sprite, and only the
		// button transform reaches SkillsController.
		foreach (string name in new[] { "BulletTimeButton", "ChronosphereButton" }) {
			Transform button = new GameObject(name).transform;
			GameObject sprite = Child("Sprite", button);
			sprite.AddComponent<UISpriteAnimation>();
			sprite.AddComponent<UISprite>();
			if (name == "BulletTimeButton")
				skills.bulletTimeButton = button;
			else
				skills.chronosphereButton = button;
		}
		// InitiatePlayer goes on last, after PlayerController and SkillsController are wired.
		player.AddComponent<InitiatePlayer>();

		// The Pool object carries GamePool, PoolController and GameLogic; GameLogic's
		// maxEnemyNumber is what the tests set to stop or allow spawning.
		pool = new GameObject("Pool");
		gamePool = pool.AddComponent<GamePool>();
		gamePool.flash = Flash("Flash");
		gamePool.flash2 = Flash("Flash2");
		gamePool.explosion = Flash("Explosion");
		gamePool.pistolBullet = Shell("PistolShell");
		gamePool.rifleBullet = Shell("RifleShell");
		gamePool.shotgunBullet = Shell("ShotgunShell");
		// The fire bullet keeps its 0.2 collider and its Mesh child's renderer in BulletFire's
		// fields.
		GameObject bullet = Host.Prefab("Bullet_f");
		bullet.AddComponent<Rigidbody>();
		BulletFire bulletFire = bullet.AddComponent<BulletFire>();
		bulletFire.boxCollider = Box(bullet, Vector3.one * 0.2f);
		bulletFire.childMeshRenderer = Child("Mesh", bullet.transform).AddComponent<MeshRenderer>();
		gamePool.bullet_f = bullet;
		GameObject rocket = Host.Prefab("Rocket");
		rocket.AddComponent<Rigidbody>();
		rocket.AddComponent<AudioSource>();
		Child("Mesh", rocket.transform);
		RocketExp rocketExp = rocket.AddComponent<RocketExp>();
		rocketExp.boxCollider = Box(rocket, Vector3.one * 0.3f);
		rocketExp.boxCollider.isTrigger = true;
		rocketExp.damageRange = 3f;
		gamePool.rocket = rocket;
		// Eight zombie prefabs built alike by Zombie, differing only in name.
		gamePool.zombie1 = Zombie("Zombie1");
		gamePool.zombie2 = Zombie("Zombie2");
		gamePool.zombie3 = Zombie("Zombie3");
		gamePool.zombie4 = Zombie("Zombie4");
		gamePool.zombie5 = Zombie("Zombie5");
		gamePool.zombie6 = Zombie("Zombie6");
		gamePool.zombie7 = Zombie("Zombie7");
		gamePool.zombie8 = Zombie("Zombie8");
		poolController = pool.AddComponent<PoolController>();
		// Effect prefabs; the weapons test expects a clone of each after a pistol hit.
		poolController.blood = Host.Prefab("Blood");
		poolController.baoDian = Host.Prefab("BaoDian");
		poolController.railBloodSlow = Host.Prefab("RailBloodSlow");
		gameLogic = pool.AddComponent<GameLogic>();

		// anim is the out target of every Piece call, so each mesh's animation must be stored
		// before the next call overwrites it.
		Animation anim;
		gameOver = gameOverObject.AddComponent<GameOver>();
		gameOver.textMesh = Piece("GameOverText", out anim);
		gameOver.textAnim = anim;
		gameOver.bloodMesh = Piece("GameOverBlood", out anim);
		gameOver.bloodAnim = anim;
		gameOver.menuMesh = Piece("GameOverMenu", out anim);
		gameOver.menuAnim = anim;
		gameOver.recoverDollar = new GameObject("RecoverDollar");
		gameOver.noGold = new GameObject("NoGold");
		gameOver.playerScript = playerController;
		gameOver.music = music.gameObject;
		gameOver.menuButton = new GameObject("GameOverMenuButton");
		gameOver.retryButton = new GameObject("GameOverRetryButton");
		gameOver.btnSound = Make<AudioSource>("GameOverButtonSound");

		stageClear = stageClearObject.AddComponent<StageClear>();
		stageClear.textMesh = Piece("ClearText", out anim);
		stageClear.textAnim = anim;
		stageClear.flashMesh = Piece("ClearFlash", out anim);
		stageClear.flashAnim = anim;
		stageClear.menuMesh = Piece("ClearMenu", out anim);
		stageClear.menuAnim = anim;
		stageClear.cupMesh = Piece("Cup", out anim);
		stageClear.cupAnim = anim;
		stageClear.star1Mesh = Piece("Star1", out anim);
		stageClear.star1Anim = anim;
		stageClear.star2Mesh = Piece("Star2", out anim);
		stageClear.star2Anim = anim;
		stageClear.star3Mesh = Piece("Star3", out anim);
		stageClear.star3Anim = anim;
		stageClear.star4Mesh = Piece("Star4", out anim);
		stageClear.star4Anim = anim;
		stageClear.star5Mesh = Piece("Star5", out anim);
		stageClear.star5Anim = anim;
		stageClear.menuButton = new GameObject("ClearMenuButton");
		stageClear.continueButton = new GameObject("ClearContinueButton");
		stageClear.menuButton.SetActive(false);
		stageClear.continueButton.SetActive(false);
		stageClear.health = healthBar;
		stageClear.silverCup = new Texture2D { name = "silver" };
		stageClear.goldCup = new Texture2D { name = "gold" };
		stageClear.playerScript = playerController;
		stageClear.music = music.gameObject;

		pause = pauseObject.AddComponent<GamePause>();
		pause.pauseMesh = Piece("PauseMenu", out anim);
		pause.pauseAnim = anim;
		pause.menuButton = new GameObject("PauseMenuButton");
		pause.retryButton = new GameObject("PauseRetryButton");
		pause.resumeButton = new GameObject("PauseResumeButton");
		pause.shutter = new GameObject("Shutter");
		pause.playerScript = playerController;
		pause.music = music.gameObject;
		pause.btnSound = Make<AudioSource>("PauseButtonSound");

		stageStart = new GameObject("StageStart").AddComponent<StageStart>();
		stageStart.startMesh = Piece("Start", out anim);
		stageStart.startAnim = anim;
		stageStart.stageMesh = Piece("Stage", out anim);
		stageStart.stageAnim = anim;
		stageStart.flashMesh = Piece("StartFlash", out anim);
		stageStart.flashAnim = anim;
		stageStart.numberMesh1 = Piece("Number1", out anim);
		stageStart.numberAnim1 = anim;
		stageStart.numberMesh2 = Piece("Number2", out anim);
		stageStart.numberAnim2 = anim;
		// Ten textures named digit0 to digit9, so index and name agree; the intro test reads
		// digit1 on numberMesh1.
		stageStart.digits = Enumerable.Range(0, 10).Select(i => new Texture2D { name = "digit" + i }).ToArray();
		stageStart.playerScript = playerController;

		hints = new GameObject("Hints");
		hints.AddComponent<Hints>();
	}
}
