/*
 * Quit dialog: Yes exits; No cancels the quit, restores the time scale kept by AndeoidKeyScript,
 * sends MusicPlay to the data manager object and hides the dialog.
 */
using UnityEngine;

public class QuitScript : MonoBehaviour {

	GameObject gameDataObject;
	AndeoidKeyScript androidKeyScript;

	// Use this for initialization
	void Start () {
		gameDataObject = GameObject.FindWithTag("GameDataManager");
		androidKeyScript = gameDataObject.GetComponent<AndeoidKeyScript>();
	}
	
	void YesQuit (){
		Application.Quit();
	}

	void NoQuit (){
		Application.CancelQuit();
		Time.timeScale = androidKeyScript.currentTimeScale;
		gameDataObject.SendMessage("MusicPlay");
		gameObject.SetActive(false);
	}


}
