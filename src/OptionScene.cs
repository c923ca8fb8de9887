/*
 * Shows the saved music and sound volumes on two sliders and applies the music slider to the
 * background music every frame. On Back it writes both slider values to gameData, saves, and fades
 * back to the menu.
 */
using UnityEngine;

public class OptionScene : MonoBehaviour {

	public UISlider musicSlider;
	public UISlider soundSlider;
	public GameDataManager gameDataManager;
	public AudioSource BackgroundMusic;
	public AudioSource btnSound;


	// Use this for initialization
	void Start (){
		BackgroundMusic.GetComponent<Music>().Play();

		float musicVolume = gameDataManager.gameData.music_volume;
		musicSlider.sliderValue = musicVolume;
		BackgroundMusic.volume = musicSlider.sliderValue;

		float soundVolume = gameDataManager.gameData.sound_volume;
		soundSlider.sliderValue = soundVolume;
	}
	
	// Update is called once per frame
	void Update (){
		BackgroundMusic.volume = musicSlider.sliderValue;
	}

	void SetMusic (){
		btnSound.volume = musicSlider.sliderValue;
	}

	void Back (){
		// The click plays at the newly chosen sound volume.
		btnSound.volume = soundSlider.sliderValue;
		btnSound.Play();
		gameDataManager.gameData.music_volume = musicSlider.sliderValue;
		gameDataManager.gameData.sound_volume = soundSlider.sliderValue;
		gameDataManager.Save();
		LevelLoadFade.FadeAndLoadLevel("MenuScene", Color.black, 0.2f);
	}
	
}
