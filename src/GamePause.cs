/*
 * Shows and hides the pause panel and leaves the level for the menu or a retry. PauseGame records
 * the current time scale before freezing time, and ResumeRoutine restores it, so a slowed scale
 * survives a pause. Music is paused and resumed by broadcasting OnApplicationPause to the music
 * controller.
 */
using UnityEngine;
using System.Collections;

public class GamePause : MonoBehaviour {
	public Animation pauseAnim;
	public SkinnedMeshRenderer pauseMesh;
	public GameObject menuButton;
	public GameObject retryButton;
	public GameObject resumeButton;
	public GameObject shutter;
	public PlayerController playerScript;
	public GameObject music;
	public AudioSource btnSound;
	private GameObject musicController;
	private Transform mask;
	private float currentTimeScale = 1;
	
	void Start () {
		// game pause panel;
		menuButton.SetActive(false);
		retryButton.SetActive(false);
		resumeButton.SetActive(false);
		shutter.SetActive(false);
		
		mask = GameObject.Find("Color Mask").transform;
		
		musicController = GameObject.FindWithTag("MusicController");
		

	}
	
	void PauseGame () {
		if(playerScript.paused) {	// if already paused, ignore
			return;
		}
		btnSound.Play();
		musicController.BroadcastMessage("OnApplicationPause", true);
		playerScript.paused = true;
		
		pauseMesh.enabled = true;
		menuButton.SetActive(true);
		retryButton.SetActive(true);
		resumeButton.SetActive(true);
		shutter.SetActive(true);
		mask.localPosition = new Vector3(mask.localPosition.x, 0, mask.localPosition.z);
		// Saved before freezing so that ResumeRoutine can restore a value such as 0.3 instead of
		// resetting to 1.
		currentTimeScale = Time.timeScale;
		Time.timeScale = 0;
	}
	
	void ResumeGame() {
		btnSound.Play();
		musicController.BroadcastMessage("OnApplicationPause", false);
		
		playerScript.paused = false;
		shutter.SetActive(false);
		StartCoroutine(ResumeRoutine());
	}
	
	IEnumerator ResumeRoutine() {
		btnSound.Play();
		menuButton.SetActive(false);
		retryButton.SetActive(false);
		resumeButton.SetActive(false);
		
		pauseAnim.Play("resume");
		Time.timeScale = currentTimeScale;
		
		// The wait is multiplied by the restored scale so it lasts 0.3 s of real time. At scale
		// 0.3 it waits 0.09 scaled seconds, which equals 0.3 real seconds.
		yield return new WaitForSeconds(0.3f * currentTimeScale);
		pauseMesh.enabled = false;
		// Returns the mask to its resting height once the resume animation has had time to play.
		mask.localPosition = new Vector3(mask.localPosition.x, 13.5f, mask.localPosition.z);
	}
	
	void Retry() {
		AdManager.Instance.ShowSmartWall();
		btnSound.Play();
		playerScript.paused = true;
		Time.timeScale = 1;
		
		// Retry and GoToMenu both ask the player object to save its money record before the scene
		// changes.
		playerScript.gameObject.SendMessage("SaveMoneyRecord");
		
		pauseAnim.Play("retry");
		iTween.AudioTo(music, iTween.Hash("volume", 0, "time", 0.5f));	// audio Fade
		LevelLoadFade.FadeAndLoadLevel("WeaponSceneLoading", Color.black, 0.5f);
	}
	
	void GoToMenu() {
		AdManager.Instance.EnableAd();
		AdManager.Instance.ShowSmartWall();
		btnSound.Play();
		playerScript.paused = true;
		playerScript.gameObject.SendMessage("SaveMoneyRecord");
		Time.timeScale = 1;
		pauseAnim.Play("menu");
		iTween.AudioTo(music, iTween.Hash("volume", 0, "time", 0.5f));	// audio Fade
		LevelLoadFade.FadeAndLoadLevel("MenuScene", Color.black, 0.1f);
	}
}
