/*
 * Drives the side-scrolling player: movement from keyboard and touch, weapon switching and firing,
 * damage and death, boss warning, stage clear, revival, and the endless-mode distance table. Awake
 * reads the saved level and health upgrade to set the stage goal distance and maximum health.
 * Start finds the UI objects by name and tag and leaves the player paused, and ResetStatus is what
 * clears that pause. While unpaused, Update turns input into GoLeft and GoRight calls, which fill
 * movement; LateUpdate then copies it into playerVelocity and picks the idle animation. Other
 * components are driven through SendMessage and BroadcastMessage, so receivers are matched by
 * method name only.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {
	[HideInInspector]
	public Transform thisTransform;
	[HideInInspector]
	public Transform robotTransform;
	[HideInInspector]
	public Vector3 movement;
	[HideInInspector]
	public Vector3 playerVelocity;
	[HideInInspector]
	public bool mountedOnRobot;
	[HideInInspector]
	public int currentWeapon;
	public bool howto;
	public static bool isBossShow;
	private bool hasBossShown;
    private float maxHealth;
    public float baseHealth = 100f;            
    public float healthIncrementPerLevel = 20f; 
	public float normalSpeed = 2.5f;
	public float hurtSpeed = 1.5f;
	public Transform[] playerWeapons;
	public UISlider healthBar;
	public GameObject GameOverMenu;
	public GameObject StageClearMenu;
	
	private GameObject cam;
	private float xMin = -2.0f;
	private float health;
	private float characterSpeed;

	private UIButtonMessage buttonScript;
	private Transform weapon1Button;
	private Transform weapon2Button;
	private Transform weapon3Button;
	private Transform weapon4Button;
	private Transform flashButton;
	private Transform middlePoint;
	private Transform directionRange;

	private Vector3 middleScreenPoint;
	private Vector3 directionScreenRange;
	private Camera mainCamera;
	private float getShot;

	private bool highPerformance;
	
	[HideInInspector]
	public int level;
	[HideInInspector]
	public int objectDistance = 100;
	[HideInInspector]
	public int difficulty;
	
	[HideInInspector]
	public bool paused;
	[HideInInspector]
	public bool levelClear;
	
	[HideInInspector]
	public int stageMaxDistance;
	
	[HideInInspector]
	public int currentDistance;
	
	[HideInInspector]
	public int headgear;
	
	public Music music;
	public Music gameover;
	public static bool isBossKilled = false;
	public AudioSource playerAudioSource;
	public AudioClip deadAudio;
	public AudioClip walkAudio;
	private float walkAudioIntervalTime;
	private Transform overheatTransform;
	private bool overheatOn;
		
	private GameDataManager gameDataManager;
	private bool isEndLess;
	
	public GameObject itemUp;
	public UITexture warningTexture;
	public AudioSource warningAudio;
	
	/// <summary>
	/// Awake runs before Start, so objectDistance and maxHealth are ready before Start copies
	/// maxHealth into health. Goal distance by level: 0 to 5 gives 90, 7 gives 110, 18 gives 160.
	/// From 20 to 99, level/5 is integer division, so 23 gives 4 * 50 = 200. From 100 up it is 999,
	/// and endless mode uses 999999 so the goal is effectively never reached.
	/// </summary>
	void Awake(){
		gameDataManager = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		level = gameDataManager.gameData.level;
	    isEndLess = gameDataManager.gameData.endLessScene;
		
	    if(isEndLess){
			objectDistance = 999999;
		}else if(level <= 5){
			objectDistance = 90;
		}else if(level >= 6 && level <= 10){
			objectDistance = 110;
		}else if(level >= 11 && level <= 15){			
			objectDistance = 130;			
		}else if(level >= 16 && level < 20){						
			objectDistance = 160;						
		}else if(level < 100){
			objectDistance = Mathf.FloorToInt(level/5) * 50;			
		}else{
			objectDistance = 999;
		}

        // For example, health_level 3 with the defaults gives 100 + 3 * 20 = 160.
        maxHealth = baseHealth + gameDataManager.gameData.health_level * healthIncrementPerLevel;

    }

	// Use this for initialization
	void Start () {

		transform.position = new Vector3(0, transform.position.y, transform.position.z);

		health = maxHealth;
		characterSpeed = normalSpeed;
		
		mainCamera = GameObject.FindWithTag("MainCamera").camera;
		thisTransform = GetComponent<Transform>();
		
		GameObject fireButton = GameObject.FindWithTag("FireButton");
		buttonScript = fireButton.GetComponent<UIButtonMessage>();
		weapon1Button = GameObject.Find("Weapon1Button").transform;
		weapon2Button = GameObject.Find("Weapon2Button").transform;
		weapon3Button = GameObject.Find("Weapon3Button").transform;
		weapon4Button = GameObject.Find("Weapon4Button").transform;
		flashButton = GameObject.Find("FlashButton").transform;
		middlePoint = GameObject.Find("MiddlePoint").transform;
		directionRange = GameObject.Find("DirectionRange").transform;
		
		middleScreenPoint = mainCamera.WorldToScreenPoint(middlePoint.position);
		directionScreenRange = mainCamera.WorldToScreenPoint(directionRange.position);
		
		overheatTransform = GameObject.Find("Overheat").transform;
		cam = GameObject.Find("CameraShake");
		
		// This must run before paused is set below, because SwitchWeapon1 returns early while
		// paused and the starting weapon would not be shown.
		SwitchWeapon1 ();
		
		paused = true;
		AdManager.Instance.DisableAd();
	}
	

	// Update is called once per frame
	void Update () {
		// The health bar is refreshed before the pause checks, so it still reflects damage while
		// paused.
		healthBar.sliderValue = health/maxHealth;
		// After a stage clear the player keeps walking right every frame and ignores all other
		// input.
		if(levelClear){
			GoRight();			
			return;
		}
		
		if(paused){
			return;
		}
		currentDistance = (int)Mathf.Floor(thisTransform.position.x);
		// The boss warning fires once per instance when fewer than 15 units remain. With
		// objectDistance 90, floor(x) = 75 gives 15 and nothing happens, but 76 gives 14 and
		// triggers it.
		if(objectDistance - currentDistance < 15 && !hasBossShown){
			hasBossShown = true;
			isBossShow = true;
				StartCoroutine(ShowBossWarning());
		}
		// The clamp comes after the boss check, so the left margin down to xMin counts as 0 for
		// the stage and its records.
		if(currentDistance <= 0){
			currentDistance = 0;
		}
		
		// ClearStage sets paused before its first yield, so Update returns early on later frames
		// and the coroutine starts only once.
		if(!howto && currentDistance >= objectDistance && isBossKilled){
			StartCoroutine(ClearStage());
		}

		if(currentDistance > stageMaxDistance){
			stageMaxDistance = currentDistance;
		}
		
		// The hurt slowdown ends once the 0.2 s window that ApplyDamage set in getShot has passed.
		if(characterSpeed == hurtSpeed && Time.time > getShot){
			BroadcastMessage("ChangeColor", Color.white);
			characterSpeed = normalSpeed;
		}
		
		//Clear Movement before new updation
		movement = Vector3.zero;
		
		//--- For Keyboard ---
		if(Input.GetAxis("Horizontal") > 0.0f) {			
			// Each GoLeft or GoRight call translates the player right away. If keyboard and touch
			// both move in one frame, both moves apply, but movement keeps only the last one.
			GoRight();
		}
		if(Input.GetAxis("Horizontal") < 0.0f) {			
			GoLeft();
		}
		if(Input.GetKey("k")){
			Fire();
		}
		// GetKey is true on every frame while the key is held, so the switch and SelectWeapon run
		// again each frame.
		if(Input.GetKey("1")){
			SwitchWeapon1();
		}
		if(Input.GetKey("2")){
			SwitchWeapon2();
		}
		if(Input.GetKey("3")){
			SwitchWeapon3();
		}
		if(Input.GetKey("4")){
			SwitchWeapon4();
		}
		//--- Keyboard End ---
		
		if(OnLeftButtonPressed())
		{	
			GoLeft();
		}
		if(OnRightButtonPressed())
		{				
			GoRight();
		}
		// While overheat is shown, its marker tracks the player's x and z and keeps its own
		// height.
		if(overheatOn){
			overheatTransform.position = new Vector3 (thisTransform.position.x, overheatTransform.position.y, thisTransform.position.z);
		}
	}
	
	/// <summary>
	/// Plays the warning sound, then flashes the texture red and white three times at 0.5 s steps,
	/// about 3 s in all, and hides it.
	/// </summary>
	IEnumerator ShowBossWarning () {
		warningAudio.Play();
		warningTexture.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		warningTexture.color = new Color(1f,0.2f,0.2f);
		yield return new WaitForSeconds(0.5f);
		warningTexture.color = Color.white;
		yield return new WaitForSeconds(0.5f);
		warningTexture.color = new Color(1f,0.2f,0.2f);
		yield return new WaitForSeconds(0.5f);
		warningTexture.color = Color.white;
		yield return new WaitForSeconds(0.5f);
		warningTexture.color = new Color(1f,0.2f,0.2f);
		yield return new WaitForSeconds(0.5f);
		warningTexture.color = Color.white;
		warningTexture.gameObject.SetActive(false);
	}
	
	public void OverheatOn () {
		overheatOn = true;
		overheatTransform.position = new Vector3 (thisTransform.position.x, 1.2f, overheatTransform.position.z);
	}
	public void OverheatOff () {
		overheatOn = false;
		// Overheat is hidden by moving the marker up to y 10 rather than by deactivating it.
		overheatTransform.position = new Vector3 (thisTransform.position.x, 10f, overheatTransform.position.z);
	}
	
	/// <summary>
	/// LateUpdate runs after every Update, so it sees the movement from this frame's input. A zero
	/// vector means no move was made and selects idle.
	/// </summary>
	void LateUpdate () {
		if(paused){
			return;
		}
		//Update player's velocity
		playerVelocity = movement;
		
		//Set idle animation if not moving
		if(movement == Vector3.zero){
			BroadcastMessage("CrossFadeClip", "idle");
		}	
	}
	
	//Method for left button
	void GoLeft () {
		//Flip player to left if not facing left
		if(thisTransform.localScale.x < 0.0f){
			thisTransform.localScale = new Vector3(-thisTransform.localScale.x, thisTransform.localScale.y, thisTransform.localScale.z);
		}

		//Set running animation on player
		BroadcastMessage("CrossFadeClip", "run");
		
		//Set movement vector
		if(walkAudioIntervalTime < Time.time){
			playerAudioSource.PlayOneShot(walkAudio);
			walkAudioIntervalTime = Time.time + 0.75f;
		}

		movement = Vector3.left * characterSpeed * Time.deltaTime;

		//Check for Bounds on x-axis
		if(thisTransform.position.x + movement.x < xMin){
			movement = Vector3.zero;
		}
		
		//Move player
		thisTransform.Translate(movement);
	}
	
	//Method for right button
	void GoRight () {
		
		//Flip player to right if not facing right
		if(thisTransform.localScale.x > 0.0f){
			thisTransform.localScale = new Vector3(-thisTransform.localScale.x, thisTransform.localScale.y, thisTransform.localScale.z); 
		}
		
		//Set running animation on player
		BroadcastMessage("CrossFadeClip", "run");
		
		//Set movement vector
        if(!paused){        
            if(walkAudioIntervalTime < Time.time){
                playerAudioSource.PlayOneShot(walkAudio);
                walkAudioIntervalTime = Time.time + 0.75f;
            }
        }
		movement = Vector3.right * characterSpeed * Time.deltaTime;

		//Check for Bounds on x-axis
		if(thisTransform.position.x + movement.x < xMin){
			movement = Vector3.zero;
		}
		
		//Move player
		thisTransform.Translate(movement);
	}
	
	//Method for fire button
	void Fire () {
		if(paused){
			return;
		}
		// Firing is optional for the weapon, but Fire must have a receiver. The argument is 1 when
		// movement is nonzero and 2 when standing. Movement reflects only the moves made earlier
		// in the current frame.
		playerWeapons[currentWeapon].GetChild(0).SendMessage("Firing", SendMessageOptions.DontRequireReceiver);
		if(movement != Vector3.zero){
			playerWeapons[currentWeapon].GetChild(0).SendMessage("Fire", 1);
		}else{
			playerWeapons[currentWeapon].GetChild(0).SendMessage("Fire", 2);
		}
	}
	
	void Fire0 () {
		playerWeapons[currentWeapon].GetChild(0).SendMessage("Fire0");
	}
	
	//Method for select Weapon
	void SelectWeapon (int index) {
		OverheatOff ();
		// Assumes playerWeapons holds at least InitiatePlayer.WeaponSum entries and each first
		// child has a SkinnedMeshRenderer. Barrel and rail meshes are optional. Only the chosen
		// index is shown and gets its laser sight enabled; every other weapon is hidden.
		for(int i=0; i<InitiatePlayer.WeaponSum; i++) {
			SkinnedMeshRenderer weaponMesh = playerWeapons[i].GetChild(0).GetComponentInChildren<SkinnedMeshRenderer>();
			Barrel barrel = playerWeapons[i].GetChild(0).GetComponentInChildren<Barrel>();
			RailgunScript rail = playerWeapons[i].GetChild(0).GetComponent<RailgunScript>();
			SkinnedMeshRenderer railWeapon = null;
			if(rail){
				railWeapon = rail.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
			}
			if(i == index) {
				weaponMesh.enabled = true;
				if(barrel) {
					barrel.renderer.enabled = true;
				}
				if(railWeapon){
					railWeapon.enabled = true;
				}
				playerWeapons[i].GetChild(0).SendMessage ("EnableLaserSight", SendMessageOptions.DontRequireReceiver);
            } else {
				weaponMesh.enabled = false;
				if(barrel) {
					barrel.renderer.enabled = false;
				}
				if(railWeapon){
					railWeapon.enabled = false;
				}
				playerWeapons[i].GetChild(0).SendMessage ("DisableLaserSight", SendMessageOptions.DontRequireReceiver);
            }
		} 
	}
	
	void SwitchWeapon1 () {
		if(paused){
			return;
		}
		//Setting up fire button properties
		WeaponController tempController = playerWeapons[0].GetChild(0).GetComponent<WeaponController>();
		// The fire button takes this weapon's repeat setting, and the highlight moves to its
		// button, offset by 0.02 on x and z.
		buttonScript.repeat = tempController.repeatBtn;
		flashButton.position = weapon1Button.position + new Vector3(0.02f, 0f, 0.02f);
		//Set current weapon
		currentWeapon = 0;
		
		SelectWeapon (0);
	}

	void SwitchWeapon2 () {
		if(paused){
			return;
		}
		//Setting up fire button properties
		WeaponController tempController = playerWeapons[1].GetChild(0).GetComponent<WeaponController>();
		buttonScript.repeat = tempController.repeatBtn;
		flashButton.position = weapon2Button.position + new Vector3(0.02f, 0f, 0.02f);
		//Set current weapon
		currentWeapon = 1;
		
		SelectWeapon (1);
		
	}
	void SwitchWeapon3 () {
		if(paused){
			return;
		}
		//Setting up fire button properties
		WeaponController tempController = playerWeapons[2].GetChild(0).GetComponent<WeaponController>();
		buttonScript.repeat = tempController.repeatBtn;
		flashButton.position = weapon3Button.position + new Vector3(0.02f, 0f, 0.02f);
		//Set current weapon
		currentWeapon = 2;
		
		SelectWeapon (2);
	}
	
	void SwitchWeapon4 () {
		if(paused){
			return;
		}
		//Setting up fire button properties
		WeaponController tempController = playerWeapons[3].GetChild(0).GetComponent<WeaponController>();
		buttonScript.repeat = tempController.repeatBtn;
		flashButton.position = weapon4Button.position + new Vector3(0.02f, 0f, 0.02f);

		//Set current weapon
		currentWeapon = 3;
		
		SelectWeapon (3);
	}

	void ApplyDamage (float damage) {
		if(paused){
			return;
		}
		// Health is checked before the damage is subtracted. At health 10, a hit of 15 leaves -5
		// without ending the game, and the next hit triggers game over. Setting paused makes later
		// hits return at once.
		if(health <= 0f){
			paused = true;
			SendMessage("DisableSkill", true);
			GameOverMenu.SendMessage("EndGame");
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
			foreach (GameObject GO in enemies) {
				GO.SendMessage ("GameisOVer", true);
			}
			music.Stop ();
			gameover.Play ();		
			playerAudioSource.PlayOneShot(deadAudio);
			OverheatOff ();
			healthBar.sliderValue = 0f;
			playerWeapons[currentWeapon].GetChild(0).SendMessage("PlayClip", "dead");
			AdManager.Instance.EnableAd();
		    AdManager.Instance.ShowSmartWall();
		}else{
			health -= damage;
			playerWeapons[currentWeapon].GetChild(0).SendMessage("PlayClip", "hurt");
			// The red tint is broadcast only when not already inside a hurt window, and every hit
			// extends that window to 0.2 s from now.
			if(Time.time > getShot){
				BroadcastMessage("ChangeColor", Color.red);
			}
			getShot = Time.time + 0.2f;
			characterSpeed = hurtSpeed;
		}
	}
	
	//Returns true if left button pressed
	bool OnLeftButtonPressed () {
		// Touches count only below the DirectionRange screen height. Left means left of
		// MiddlePoint; right means between MiddlePoint and DirectionRange's x. A touch exactly on
		// the middle x counts as neither, and no touch counts while time is frozen.
		if(Input.touchCount > 0 && Time.timeScale > 0){
			foreach (Touch touch in Input.touches) {
				if(touch.position.y < directionScreenRange.y){
					if(touch.position.x < middleScreenPoint.x) {
						return true;
					}				
				}
			}
		}
		return false;
	}
	//Returns true if right button pressed
	bool OnRightButtonPressed () {
		if(Input.touchCount > 0 && Time.timeScale > 0){
			foreach (Touch touch in Input.touches) {
				if(touch.position.y < directionScreenRange.y){
					if(touch.position.x > middleScreenPoint.x) {
						if(touch.position.x < directionScreenRange.x){
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Below 70% of maximum, health gains 30% of maximum; otherwise it is filled. With a maximum of
	/// 100, 50 becomes 80 and 75 becomes 100, so it never goes over the maximum.
	/// </summary>
	void ResetHealth(){
		if(health < maxHealth*0.7){
			health += maxHealth*0.3f;
		}else{
			health = maxHealth;
		}
	}

	IEnumerator ClearStage () {
		paused = true;
		levelClear = true;
		SendMessage("DisableSkill", true);
		BroadcastMessage("ChangeColor", Color.white);
		StageClearMenu.SendMessage("ShowRank");
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject GO in enemies) {
			GO.SendMessage ("GameisOVer", true);
		}		
		// The next level is written to the game data here. Only the endless path calls Save
		// directly.
		gameDataManager.gameData.level = level + 1;
		if(isEndLess){
			EndLessSceneHighestScore ();
		}
		OverheatOff ();
		// The camera target is removed, money saved and ads shown after 1 s, while the player is
		// still walking right.
		yield return new WaitForSeconds(1f);
		cam.SendMessage("RemoveTarget");
		SendMessage("SaveMoneyRecord");
		AdManager.Instance.EnableAd();
		AdManager.Instance.ShowSmartWall();
	}

	/// <summary>
	/// Revives the player: unpauses, swaps the music back, refills health, and kills every enemy
	/// present by clearing its game-over flag and sending 10000 damage.
	/// </summary>
	void ResetStatus () {
		paused = false;
		music.Play();
		gameover.Stop();
		SendMessage("DisableSkill", false);
		health = maxHealth;
		itemUp.SendMessage ("HealthUp");
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject GO in enemies) {
			GO.SendMessage ("GameisOVer", false);
			GO.SendMessage ("ApplyDamage", 10000f);
		}
	}
	void GameOver () {
		if(isEndLess){
			EndLessSceneHighestScore ();
		}
		gameObject.SendMessage("SaveMoneyRecord");
	}
	
	/// <summary>
	/// Keeps a top-three table of endless distances and first copies the previous best into
	/// endLessSceneDistance. With 500, 300, 100 and a run of 400, the table becomes 500, 400, 300.
	/// </summary>
	void EndLessSceneHighestScore () {
		gameDataManager.gameData.endLessSceneDistance = gameDataManager.gameData.endLessSceneDistance0;
		if(gameDataManager.gameData.endLessSceneDistance0 < currentDistance){
			gameDataManager.gameData.endLessSceneDistance2 = gameDataManager.gameData.endLessSceneDistance1;
			gameDataManager.gameData.endLessSceneDistance1 = gameDataManager.gameData.endLessSceneDistance0;
			gameDataManager.gameData.endLessSceneDistance0 = currentDistance;
		}else if(gameDataManager.gameData.endLessSceneDistance0 == currentDistance){
			// A run equal to the first or second entry returns here, before Save. A run at or
			// below the third entry changes nothing but is still saved.
			return;
		}else if(gameDataManager.gameData.endLessSceneDistance0 > currentDistance){
			if(gameDataManager.gameData.endLessSceneDistance1 < currentDistance){
				gameDataManager.gameData.endLessSceneDistance2 = gameDataManager.gameData.endLessSceneDistance1;
				gameDataManager.gameData.endLessSceneDistance1 = currentDistance;
			}else if(gameDataManager.gameData.endLessSceneDistance1 == currentDistance){
				return;
			}else if(gameDataManager.gameData.endLessSceneDistance1 > currentDistance){
				if(gameDataManager.gameData.endLessSceneDistance2 < currentDistance){
					gameDataManager.gameData.endLessSceneDistance2 = currentDistance;
				}
			}
		}
		gameDataManager.Save();
	}
}
