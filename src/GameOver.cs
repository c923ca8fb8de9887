/*
 * Drives the game-over panel. Start hides and shrinks its pieces, EndGame reveals them in timed
 * steps, and Retry or RecoverButton leave the panel. Recovery costs 5000 gold and revives the
 * player in place by sending messages to the player and the weapon button. Without enough gold the
 * player is sent to the shop. The Color Mask transform is moved to y 0 to show the panel and to 13
 * to hide it.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {
	public Animation textAnim;
	public Animation bloodAnim;
	public Animation menuAnim;
	public SkinnedMeshRenderer textMesh;
	public SkinnedMeshRenderer bloodMesh;
	public SkinnedMeshRenderer menuMesh;
	private Transform mask;
	public GameObject recoverDollar;
	public GameObject noGold;
	public PlayerController playerScript;
	public GameObject music;
	public GameObject menuButton;
	public GameObject retryButton;
	private GameDataManager gameDataManager;
	private GameObject weaponButton;
	
	private int level;
	private int levelsum;
	public AudioSource btnSound;
	// Use this for initialization
	void Start () {
		// Game over
		menuButton.SetActive(false);
		retryButton.SetActive(false);
		
		mask = GameObject.Find("Color Mask").transform;
		weaponButton = GameObject.FindWithTag("WeaponButton");
		gameDataManager = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		// Scaled near zero so that iTween.ScaleTo in EndGame or RecoverButton can grow them to
		// full size.
		recoverDollar.transform.localScale = Vector3.one * 0.001f;
		noGold.transform.localScale = Vector3.one * 0.001f;
		recoverDollar.SetActive(false);
		noGold.SetActive(false);
		menuMesh.enabled = false;
		
		
		
	}
	
	/// <summary>
	/// The reveal is staggered: blood after 0.3 s, text 1 s later, menu 0.5 s after that, and the
	/// buttons after one more second, about 2.8 s in all. WaitForSeconds follows Time.timeScale.
	/// </summary>
	IEnumerator EndGame() {
		yield return new WaitForSeconds(0.3f);
		bloodMesh.enabled = true;
		bloodAnim.Play("start");
		mask.localPosition = new Vector3(mask.localPosition.x, 0, mask.localPosition.z);
		
		yield return new WaitForSeconds(1);
		textMesh.enabled = true;
		textAnim.Play("start");
		
		yield return new WaitForSeconds(0.5f);
		menuMesh.enabled = true;
		menuAnim.Play("start");
		
		yield return new WaitForSeconds(1);
		menuButton.SetActive(true);
		retryButton.SetActive(true);
		recoverDollar.SetActive(true);
		iTween.ScaleTo(recoverDollar, Vector3.one, 0.5f);
		
		gameDataManager.Save();
	}
	
	void Retry() {
		btnSound.Play();
		
		playerScript.enabled = true;
		playerScript.SendMessage("GameOver");
		
		playerScript.paused = true;
		// Time scale goes back to 1 so that scaled-time effects run at normal speed during the
		// scene change.
		Time.timeScale = 1;
		
		menuAnim.Play("retry");
		iTween.AudioTo(music, iTween.Hash("volume", 0, "time", 0.5f));
		LevelLoadFade.FadeAndLoadLevel("WeaponSceneLoading", Color.black, 0.5f);
		
		AdManager.Instance.EnableAd();
		AdManager.Instance.ShowSmartWall();
	}
	
	IEnumerator RecoverButton() {
		btnSound.Play();
		menuAnim.Play("menu");
		// Recovery needs 5000 gold or more. For example, 5200 leaves 200 after the deduction, and
		// that amount is saved at once.
		if(gameDataManager.gameData.money >= 5000) {
			gameDataManager.gameData.money -= 5000;
			gameDataManager.Save();
			playerScript.enabled = true;
			playerScript.SendMessage("ResetStatus");
			bloodMesh.enabled = false;
			bloodAnim.Stop();
			mask.localPosition = new Vector3(mask.localPosition.x, 13, mask.localPosition.z);
			textMesh.enabled = false;
			textAnim.Stop();
			menuMesh.enabled = false;
			menuAnim.Stop();
			menuButton.SetActive(false);
			retryButton.SetActive(false);
			recoverDollar.SetActive(false);
			
			playerScript.gameObject.SendMessage("RecoverClear");
			weaponButton.BroadcastMessage("ResetHeat");
		}
		else {
			// The noGold check keeps a second press from starting the shop transition again while
			// the first one is still under way.
			if(!noGold.activeSelf) {
				playerScript.enabled = true;
				playerScript.SendMessage("GameOver");
			
				playerScript.paused = true;
				Time.timeScale = 1;
				
				recoverDollar.SetActive(false);
				noGold.SetActive(true);
				iTween.ScaleTo(noGold, Vector3.one, 0.5f);
				yield return new WaitForSeconds(1);
				
				LevelLoadFade.FadeAndLoadLevel("ShopScene", Color.black, 0.5f);
			}
			
		}
		
	}
}
