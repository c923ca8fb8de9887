/*
 * Runs the title menu. On start it plays an intro of animation, music and two sound effects, then
 * reveals the option, resume and new-game buttons. Each button handler plays a click sound and
 * leaves for another scene through LevelLoadFade. The saved level, read once in Awake, decides
 * whether New Game asks for confirmation and whether Resume does anything. Starting over replaces
 * gameData with a fresh GameData and saves it before loading.
 */
using UnityEngine;
using System.Collections;

public class MenuScene : MonoBehaviour {
	public GameDataManager gameDataManager;
	public GameObject newGameConfirm;

	public GameObject tapButton;
	public GameObject newGameButton;
	public GameObject resumeButton;
	public GameObject optionButton;
	
	/// <summary>
	/// Static, so it keeps its value when this scene is reloaded; it is set the first time the
	/// intro runs and never cleared here.
	/// </summary>
	public static bool loaded;
	public Animation mainAnim;
	
	Music music;
	public AudioSource backgroundMusic;
	
	int level;
	bool started;
	
	bool dialog; 

	public AudioSource audioSource;
	public AudioClip doorAudio;
	public AudioClip shootAudio;


	void Awake (){
		// Cached once, so later changes to gameData in this scene do not affect NewGame or
		// ResumeGame.
		level = gameDataManager.gameData.level;
	}

	void Start (){
		newGameConfirm.SetActive(false);
		mainAnim["main"].speed = 1f;
		
		music = GameObject.Find("BackgroundMusic").GetComponent<Music>();

		optionButton.SetActive(false);
		resumeButton.SetActive(false);

		// TapToContinue sets started before its first yield, so after this call the touch check in
		// Update stays false.
		StartCoroutine(TapToContinue());
        AdManager.Instance.EnableAd();
        AdManager.Instance.Request360Banner();
 
	}

	void Update (){
		if(!started && Input.touchCount > 0){
			StartCoroutine(TapToContinue());
		}
	}

	/// <summary>
	/// The steps run at cumulative times: music and animation at 0.5 s, door sound at 0.6 s, shot
	/// sound at 1.4 s, buttons at 2.9 s.
	/// </summary>
	IEnumerator TapToContinue (){
		if(!loaded){
			loaded = true;
		}
		started = true;
		yield return new WaitForSeconds(0.5f);
		backgroundMusic.enabled = true;
		mainAnim.Play("main");
		music.Play();

		yield return new WaitForSeconds(0.1f);
		audioSource.PlayOneShot(doorAudio);

		yield return new WaitForSeconds(0.8f);
		audioSource.PlayOneShot(shootAudio);

		yield return new WaitForSeconds(1.5f);
		optionButton.SetActive(true);
		resumeButton.SetActive(true);
		newGameButton.SetActive(true);
		
	}

	void NewGame (){
		if(dialog) return;
		audioSource.Play();

		optionButton.SetActive(false);
		resumeButton.SetActive(false);
		newGameButton.SetActive(false);
		
		// At level 0 data is reset and the weapon loading scene opens at once; any other level
		// shows the confirm panel, popping it to double size and back.
		if (level == 0){
			gameDataManager.gameData = new GameData();
			gameDataManager.Save();
			LoadGame("WeaponSceneLoading");
		}else{
			newGameConfirm.SetActive(true);
			iTween.ScaleTo(newGameConfirm, Vector3.one * 2f, 0.2f);
			iTween.ScaleTo(newGameConfirm, Vector3.one, 0.2f);
		}

	}

	IEnumerator DialogYes (){
		optionButton.SetActive(true);
		resumeButton.SetActive(true);
		newGameButton.SetActive(true);

		audioSource.Play();
		
		LevelLoadFade.FadeCurrentLevel(Color.white, 0.3f);
		// The panel is shrunk to near zero instead of deactivated; NewGame's SetActive and ScaleTo
		// calls bring it back.
		iTween.ScaleTo(newGameConfirm, new Vector3(0.001f, 0.001f, 0.001f), 0.1f);

		gameDataManager.gameData = new GameData();
		gameDataManager.Save();

		yield return new WaitForSeconds(0.5f);
		LoadGame("WeaponSceneLoading");
	}

	void DialogNo (){
		optionButton.SetActive(true);
		resumeButton.SetActive(true);
		newGameButton.SetActive(true);


		audioSource.Play();
		
		LevelLoadFade.FadeCurrentLevel(Color.white, 0.3f);
		iTween.ScaleTo(newGameConfirm, new Vector3(0.001f, 0.001f, 0.001f), 0.5f);
	}

	void ResumeGame (){
		// Nothing to resume at level 0.
		if(level == 0) return;
		if(dialog) return;
		audioSource.Play();
		LoadGame("WeaponSceneLoading");
	}

	void Option (){
		if(dialog) return;
		audioSource.Play();
		StartCoroutine(LoadSmallScene("OptionScene", 0.1f));
	}
	void HowTo (){
		if(dialog) return;
		audioSource.Play();
		gameDataManager.gameData.endLessScene = false;
		gameDataManager.Save();
		LoadGame("HowToLoading");
	}
	
	void Credit (){
		if(dialog) return;
		audioSource.Play();
		StartCoroutine(LoadSmallScene("CreditScene", 0.1f));
	}
	
	void Highestscore (){
		if(dialog) return;
		audioSource.Play();
		StartCoroutine(LoadSmallScene("HighestScoreScene", 0.1f));
	}

	void Shop (){
		if(dialog) return;
		audioSource.Play();
		StartCoroutine(LoadSmallScene("ShopScene", 0.1f));
	}
	
	
	void Quit (){
		audioSource.Play();
		Application.Quit();
	}

	void LoadGame ( string level  ){
		LevelLoadFade.FadeAndLoadLevel(level, Color.black, 0.2f);
	}
	
	/// <summary>
	/// Waits delay seconds, then fades to black over 0.3 s, whereas LoadGame fades at once over 0.2
	/// s.
	/// </summary>
	IEnumerator LoadSmallScene ( string level, float delay  ){
		yield return new WaitForSeconds(delay);
		LevelLoadFade.FadeAndLoadLevel(level, Color.black, 0.3f);
	}
}
