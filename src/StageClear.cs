/*
 * Plays the stage-clear sequence. It shows a title and flash, then stars and a cup ranked by the
 * remaining health, and finally the menu and continue buttons. It also counts the cleared stage
 * and saves it. The two button handlers restore normal time, pause the player and fade into the
 * next scene.
 */
using UnityEngine;
using System.Collections;

public class StageClear : MonoBehaviour {
	public Animation textAnim;
	public SkinnedMeshRenderer textMesh;
	public Animation flashAnim;
	public SkinnedMeshRenderer flashMesh;
	public Animation menuAnim;
	public SkinnedMeshRenderer menuMesh;
	public Animation cupAnim;
	public SkinnedMeshRenderer cupMesh;
		
	public Animation star1Anim;
	public SkinnedMeshRenderer star1Mesh;
	public Animation star2Anim;
	public SkinnedMeshRenderer star2Mesh;
	public Animation star3Anim;
	public SkinnedMeshRenderer star3Mesh;
	public Animation star4Anim;
	public SkinnedMeshRenderer star4Mesh;
	public Animation star5Anim;
	public SkinnedMeshRenderer star5Mesh;
	public GameObject menuButton;
	public GameObject continueButton;
	public UISlider health;
	public Texture2D silverCup;
	public Texture2D goldCup;
	public PlayerController playerScript;
	public GameObject music;
	private GameDataManager gameDataManager;
	public AudioClip stageClearAudio;
	public AudioClip cupAudio;
	public AudioClip btnClip;
	private int level;
	private int levelsum;
	//特殊关卡需修改材质坐标
	private Transform mask;

	// Use this for initialization
	void Start () {
		gameDataManager = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		levelsum = gameDataManager.gameData.levelsum;
		// An object named "Color Mask" must exist in the scene, or this lookup fails.
		mask = GameObject.Find("Color Mask").transform;
	}

	/// <summary>
	/// The steps are spaced by 1 s, 1.5 s and 1 s of scaled time, so a time scale of 0 would stall
	/// them.
	/// </summary>
	IEnumerator ShowRank(){
		textMesh.enabled = true;
		flashMesh.enabled = true;
		flashAnim.Play("start");
		// Only the mask's y is reset to 0; x and z are kept.
		mask.localPosition = new Vector3(mask.localPosition.x, 0, mask.localPosition.z);
		audio.PlayOneShot(stageClearAudio);
		yield return new WaitForSeconds(1.0f);
		star1Mesh.enabled = true;
		star1Anim.Play("start");
		// The thresholds stack. Health 0.75 shows stars 1 to 3 with the silver cup, and full
		// health shows all five with the gold cup. Below 0.6 the cup keeps its material's texture.
		if(health.sliderValue >= 0.3f){
			star2Mesh.enabled = true;
			star2Anim.Play("start");
		}
		if(health.sliderValue >= 0.6f){
			cupMesh.material.mainTexture = silverCup;
			star3Mesh.enabled = true;
			star3Anim.Play("start");
		}
		if(health.sliderValue >= 0.9f){
			cupMesh.material.mainTexture = silverCup;
			star4Mesh.enabled = true;
			star4Anim.Play("start");
		}
		if(health.sliderValue >= 1.0f){
			cupMesh.material.mainTexture = goldCup;
			star5Mesh.enabled = true;
			star5Anim.Play("start");
		}
		yield return new WaitForSeconds(1.5f);
		cupMesh.enabled = true;
		cupAnim.Play("start");
		audio.PlayOneShot(cupAudio);
		yield return new WaitForSeconds(1.0f);
		menuMesh.enabled = true;
		menuAnim.Play("start");
		menuButton.SetActive(true);
		continueButton.SetActive(true);
		// Each clear adds one to the saved total, which is written out at once.
		levelsum++;
		level = levelsum % 4;
		gameDataManager.gameData.levelsum = levelsum;
		gameDataManager.Save();
	}

	void NextStage(){
		audio.PlayOneShot(btnClip);
        playerScript.paused = true;
		// Time.timeScale is global and stays across scene loads, so it is set back to 1 before
		// leaving.
		Time.timeScale = 1.0f;
		menuAnim.Play("continue");
		LevelLoadFade.FadeAndLoadLevel("WeaponSceneLoading", Color.black, 0.5f);
	}

	void GoToMenu(){
		Debug.Log("Go to Menu...........");
		audio.PlayOneShot(btnClip);
        playerScript.paused = true;
		Time.timeScale = 1.0f;
		menuAnim.Play("menu");
		// This mirrors NextStage, except it plays the "menu" clip and goes to MenuScene.
		LevelLoadFade.FadeAndLoadLevel("MenuScene", Color.black, 0.5f);
	}
}
