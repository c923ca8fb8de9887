using UnityEngine;

public class QuitScript : MonoBehaviour {

	GameObject gameData;
	AndeoidKeyScript andKSpt;

	// Use this for initialization
	void Start () {
		gameData = GameObject.FindWithTag("GameDataManager");
		andKSpt = gameData.GetComponent<AndeoidKeyScript>();
	}
	
	void YesQuit (){
		Application.Quit();
	}

	void NoQuit (){
		Application.CancelQuit();
		Time.timeScale = andKSpt.currentTimeScale;
		gameData.SendMessage("MusicPlay");
		gameObject.SetActive(false);
	}


}
