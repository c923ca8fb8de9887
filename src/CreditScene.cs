/*
 * Plays the credits music, shows one of two textures picked at random, and handles the back and
 * reward button messages. The reward grants gold once per device, with a PlayerPrefs key as the
 * marker.
 */
using System;
using UnityEngine;
using System.Collections;

public class CreditScene : MonoBehaviour
{
	private void Start()
	{
		this.music.Play();
		// Random.value lies in 0..1, so each texture is picked about half the time.
		if (UnityEngine.Random.value > 0.5f)
		{
			this.text.mainTexture = this.adOne;
		}
		else
		{
			this.text.mainTexture = this.adTwo;
		}
	}

	private void Back()
	{
		this.btSource.Play();
		LevelLoadFade.FadeAndLoadLevel("MenuScene", Color.black, 0.2f);
	}

	private IEnumerator GetReward()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ralvinia.angelsrevenge");
		if (!PlayerPrefs.HasKey("Rewarded"))
		{
			// Only whether the key exists is checked later, so an empty value is enough.
			PlayerPrefs.SetString("Rewarded", string.Empty);
			GameDataManager dataMgr = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
			dataMgr.gameData.money += 1000;
			dataMgr.Save();
			yield return new WaitForSeconds(2f);
			AndroidMessage.Create("^_^", "Congratulations, you get 1000 Gold Coins!");
		}
		GameAnalysis.adsClick();
	}

	public Music music;

	public AudioSource btSource;

	public UITexture text;
	
	public Texture adOne;

	public Texture adTwo;
}
