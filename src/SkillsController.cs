/*
 * Runs two timed player skills, a slow-motion mode and a mode that sends EnableChronosphere to
 * enemies and the pool, both paid from one shared point pool that refills only while no skill is
 * active. skillStatus holds the mode; BulletTime and Chronosphere move between modes through
 * paired transition methods, and ResumeNormal returns to normal. nextSkillTime and skillInterval
 * limit how often a switch can happen. Each frame Update refills or drains points, ends the skill
 * when points run out or a touch begins inside the on-screen rectangle from centerBottom to
 * centerTop, then updates the bar.
 */
using UnityEngine;

public class SkillsController : MonoBehaviour {

	[HideInInspector]
	public Material background;
	[HideInInspector]
	public GameObject pool;
	[HideInInspector]
	public GameObject mainCamera;
	[HideInInspector]
	public Transform mainCameraTransform;
	
	/// <summary>
	/// Used as Time.timeScale in bullet time, and also scales skillInterval and the fade duration
	/// there.
	/// </summary>
	public float slowRatio = 0.2f;
	public float skillIntervalTime = 2f;
	
	public float maxSkillPoints = 150;
	public Music music;
	
	public UISlider skillBar;
	public Light theLight;
	public Color bulletTimeColor;
	public Color chronosphereColor;
	
	public AudioSource bulletskillMusic;
	public AudioSource chronoskillMusic;
	public Music bulletTimeMusic;
	public Music chronosphereMusic;
	public Music chronosphereMusic2;
	
	public AudioClip skillOn;
	public AudioClip skillOff;
	
	public Transform centerTop;
	public Transform centerBottom;
	
	private Vector3 centerTopScreen;
	private Vector3 centerBottomScreen;
	
	
	
	private float skillPoints;
	
	private float bulletTimeCost;
	private float chronosphereCost;
	
	public float bulletTimeDecrementPerLevel = 5.5f;
	
	public float chronosphereDecrementPerLevel = 3f;
	
	public Transform bulletTimeButton;
	public Transform chronosphereButton;
	private UISpriteAnimation bulletTimeButtonAn;
	private UISpriteAnimation chronoButtonAn;
	
	private UISprite bulletTimeButtonSp;
	private UISprite chronoButtonSp;
	
	
	private float skillInterval;
	/// <summary>
	/// Starts well in the past so the first skill press is not held back by the interval check.
	/// </summary>
	private float nextSkillTime = -10;
	
	private bool dead;
	
	
	
	
	private GameDataManager gameDataManager;
	
	/// <summary>
	/// 0 is normal, 1 is bullet time, 2 is chronosphere.
	/// </summary>
	[HideInInspector]
	public int skillStatus;
	
	
	private PlayerController playerController;
	
	void Awake () {

		playerController = GetComponent<PlayerController>();
		
		gameDataManager = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		
		
		// Costs are points per second. For example, at level 2 bullet time costs 65 - 2 * 5.5 = 54
		// and chronosphere costs 48 - 2 * 3 = 42.
		bulletTimeCost = 65 - gameDataManager.gameData.bullet_time_level * bulletTimeDecrementPerLevel;
		chronosphereCost = 48 - gameDataManager.gameData.chronosphere_level * chronosphereDecrementPerLevel;

	}
	
	void Start () {
		
		music.Play();
		
		skillPoints = maxSkillPoints;
		
		mainCamera = GameObject.FindWithTag("MainCamera");
		mainCameraTransform = mainCamera.transform;
		
		// The corners are projected only once, from where the camera is at start.
		centerTopScreen = mainCamera.camera.WorldToScreenPoint(centerTop.position);
		centerBottomScreen = mainCamera.camera.WorldToScreenPoint(centerBottom.position);
		
		bulletTimeButtonAn = bulletTimeButton.GetComponentInChildren<UISpriteAnimation>();
		chronoButtonAn = chronosphereButton.GetComponentInChildren<UISpriteAnimation>();
		
		
		bulletTimeButtonSp = bulletTimeButton.GetComponentInChildren<UISprite>();
		chronoButtonSp = chronosphereButton.GetComponentInChildren<UISprite>();
		

		pool = GameObject.Find("Pool");
		
		skillInterval = skillIntervalTime;
		
	}
	
	
	void Update () {
		
		
		
		if(skillStatus == 0) {
			
			if(skillPoints < maxSkillPoints) {
				// Refills at 2 points per second and may pass the maximum by one frame's worth. A
				// full refill from zero takes 75 seconds.
				skillPoints += 2 * Time.deltaTime;
			}
			
		}
		
		
		// The points can reach or drop below zero in the frame before this check. When that happens
		// the skill is ended and the bar shows a small negative value for that frame.
		if(skillPoints <= 0) {
			
			// Putting nextSkillTime just before now lets the loop in ResumeNormal run.
			nextSkillTime = Time.time - Time.deltaTime;
			ResumeNormal();
			
		}
		
		if(skillStatus == 1 && skillPoints > 0) {
			
			// deltaTime is scaled here, so at slowRatio 0.2 a cost of 54 drains only 10.8 points
			// per real second.
			skillPoints -= bulletTimeCost * Time.deltaTime;
		}
		

		
		if(skillStatus == 2 && skillPoints > 0) {
			
			skillPoints -= chronosphereCost * Time.deltaTime;
		
		}
		
		
		
		skillBar.sliderValue = skillPoints/maxSkillPoints;
		
		
		
		if(CancelSkill()) {
			
			nextSkillTime = Time.time - Time.deltaTime;
			ResumeNormal();
			
		}
		
		
		//SKILL DEBUG
		if(Application.isEditor) {
		
			if(Input.GetKeyDown(KeyCode.Space)) {
				
				ResumeNormal();
				
			}	
			
			if(Input.GetKeyDown("h")) {
				
				BulletTime();
				
			}
			
			if(Input.GetKeyDown("j")) {
				
				Chronosphere();
				
			}
		}
		
	}
	
	
	
	private void ResumeNormal() {
		
		// This runs at most once, because the body moves nextSkillTime past now. The interval is
		// read after the transition has reset it, so the cooldown is the full unscaled interval.
		while(nextSkillTime < Time.time) {
			
			if(skillStatus == 1) {
				
				BulletTimeToNormal();
				
				
			}else if(skillStatus == 2) {
				
				ChronosphereToNormal();
				
			}
			
			nextSkillTime = Time.time + skillInterval;
		}
		
	}
	
	private bool CancelSkill() {
		
		if(Input.touchCount > 0 ) {
			
			foreach (Touch t in Input.touches) {
				// Strict bounds, with centerBottom taken as the lower-left corner and centerTop as
				// the upper-right.
				if(t.position.y > centerBottomScreen.y && t.position.y < centerTopScreen.y  &&  t.position.x > centerBottomScreen.x &&  t.position.x < centerTopScreen.x ) {
					
					// Only a touch that just began cancels, so a held finger does not cancel again
					// on later frames.
					if(t.phase == TouchPhase.Began) {
						return true;
					}
					
				}
				
			}
			
			
		}
		
		return false;
	}

	private void BulletTimeToNormal() {
		skillStatus = 0;
		bulletTimeButtonAn.enabled = false;
		bulletTimeButtonSp.spriteName = "BT_Push0001";
		// Both timeScale and skillInterval go back to normal together, so the cooldown is measured
		// in normal time again.
		Time.timeScale = 1;
		skillInterval = skillIntervalTime;
		
		BroadcastMessage("DisableSlowMotion");
		music.Play();
		bulletTimeMusic.Stop();
		bulletskillMusic.PlayOneShot(skillOff);
		
		LevelLoadFade.FadeCurrentLevel(Color.white, 0.3f);
		theLight.color = Color.white;
	}
	
	private void ChronosphereToNormal() {
		skillStatus = 0;
		chronoButtonAn.enabled = false;
		chronoButtonSp.spriteName = "CS_Push0001";
		// The chronosphere effect is carried by tagged enemies and the pool, so each one has to be
		// told to turn it off.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject e in enemies) {
			e.SendMessage("DisableChronosphere");
		}
		pool.SendMessage("DisableChronosphere");
		
		music.Play();
		chronosphereMusic.Stop();
		chronosphereMusic2.Stop();
		chronoskillMusic.PlayOneShot(skillOff);
		
		LevelLoadFade.FadeCurrentLevel(Color.white, 0.3f);
		theLight.color = Color.white;
		
	}
	
	private void BulletTime () {
		
		if(dead  || playerController.paused) return;
		
		
		// Pressing the active skill again turns it off. ResumeNormal then sets nextSkillTime after
		// now, so the loop below does not turn it back on.
		if(skillStatus == 1) {
			nextSkillTime = Time.time - Time.deltaTime;
			ResumeNormal();
		}
		
		// When the last switch is older than one interval, nextSkillTime is pulled up to just
		// before now so the loop runs once rather than catching up. For example, nextSkillTime
		// -10, time 5, interval 2: it becomes 5 - dt, and after the switch it rises by 0.4 past 5.
		if(Time.time - skillInterval > nextSkillTime) {
			nextSkillTime = Time.time - Time.deltaTime;
		}
		
		// A skill needs more than 10 points to start. After the first pass the status no longer
		// matches either branch, so extra passes only advance nextSkillTime.
		while(skillPoints > 10 && nextSkillTime < Time.time) {
			
			if(skillStatus == 0) {
				
				NormalToBulletTime();
				
			}else if(skillStatus == 2) {
				
				ChronosphereToBulletTime();
				
			}
			
			
			
			nextSkillTime += skillInterval;
		}
		
	}
	
	private void NormalToBulletTime() {
		skillStatus = 1;
		bulletTimeButtonAn.enabled = true;
		Time.timeScale = slowRatio;
		// Time.time slows with timeScale, so 2 * 0.2 = 0.4 scaled seconds still equals 2 real
		// seconds.
		skillInterval = skillIntervalTime * slowRatio;
		BroadcastMessage("EnableSlowMotion");
		music.Pause();
		bulletTimeMusic.Play();
		bulletskillMusic.PlayOneShot(skillOn);
		// The fade is shortened by the same ratio so that it lasts as long in real time.
		LevelLoadFade.FadeCurrentLevel(Color.white, 0.3f * slowRatio);
		theLight.color = bulletTimeColor;
		
	}
	
	private void ChronosphereToBulletTime() {
		skillStatus = 1;
		bulletTimeButtonAn.enabled = true;
		chronoButtonAn.enabled = false;
		chronoButtonSp.spriteName = "CS_Push0001";
		Time.timeScale = slowRatio;
		skillInterval = skillIntervalTime * slowRatio;
		BroadcastMessage("EnableSlowMotion");
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject e in enemies) {
			e.SendMessage("DisableChronosphere");
		}
		pool.SendMessage("DisableChronosphere");
		bulletTimeMusic.Play();
		chronosphereMusic.Stop();
		chronosphereMusic2.Stop();
		LevelLoadFade.FadeCurrentLevel(Color.white, 0.3f * slowRatio);
		theLight.color = bulletTimeColor;
	}
	
	private void Chronosphere () {
		
		// Mirrors BulletTime, including the toggle-off, the interval clamp and the 10-point
		// minimum.
		if(dead  || playerController.paused) return;
		
		if(skillStatus == 2) {
			nextSkillTime = Time.time - Time.deltaTime;
			ResumeNormal();
		}
		
		if(Time.time - skillInterval > nextSkillTime) {
			nextSkillTime = Time.time - Time.deltaTime;
		}
		
		while(skillPoints > 10 && nextSkillTime < Time.time) {
			
			if(skillStatus == 0) {
				
				NormalToChronosphere();
				
			}else if(skillStatus == 1) {
				
				BulletTimeToChronosphere() ;
			}
			
			
			
			nextSkillTime += skillInterval;
		}
	}
	
	private void NormalToChronosphere() {
		skillStatus = 2;
		music.Pause();
		chronosphereMusic.Play();
		chronosphereMusic2.Play();
		chronoskillMusic.PlayOneShot(skillOn);
		LevelLoadFade.FadeCurrentLevel(Color.white, 0.3f);
		theLight.color = chronosphereColor;
		
		chronoButtonAn.enabled = true;
		
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject e in enemies) {
			e.SendMessage("EnableChronosphere");
		}
		
		pool.SendMessage("EnableChronosphere");
	}
	
	private void BulletTimeToChronosphere() {
		skillStatus = 2;
		bulletTimeButtonAn.enabled = false;
		bulletTimeButtonSp.spriteName = "BT_Push0001";
		chronoButtonAn.enabled = true;
		// The chronosphere runs at normal speed, so the slow motion is undone before it starts.
		Time.timeScale = 1;
		skillInterval = skillIntervalTime;
		
		BroadcastMessage("DisableSlowMotion");
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject e in enemies) {
			e.SendMessage("EnableChronosphere");
		}
		pool.SendMessage("EnableChronosphere");
		
		bulletTimeMusic.Stop();
		chronosphereMusic.Play();
		chronosphereMusic2.Play();
		
		LevelLoadFade.FadeCurrentLevel(Color.white, 0.3f);
		theLight.color = chronosphereColor;
	}
	
	/// <summary>
	/// Ends any active skill. Passing true blocks further activation through dead, and passing
	/// false also refills the points.
	/// </summary>
	private void DisableSkill(bool isDisable) {
		nextSkillTime = Time.time - Time.deltaTime;
		chronosphereMusic.Stop();
		chronosphereMusic2.Stop();
		bulletTimeMusic.Stop();
		ResumeNormal();
		dead = isDisable;
		if(!isDisable) {
			skillPoints = maxSkillPoints;
		}

	}
	
	private void ResetSkillPoints() {
		skillPoints = maxSkillPoints;
	}
}
