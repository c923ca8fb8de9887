/*
 * Pauses the game when Home, Escape or Menu is held: it shows the quit object, saves the time
 * scale, pauses music and freezes time, while MusicPlay resumes music.
 */
using UnityEngine;

public class AndeoidKeyScript : MonoBehaviour {
	
	public GameObject quit;
	public Music music;
	[HideInInspector]
	public float currentTimeScale;
	private GameObject musicController;
	
	// Use this for initialization
	void Start () {
		musicController = GameObject.FindWithTag("MusicController");
		Application.runInBackground = false;
		if (quit.activeSelf)
			quit.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKey(KeyCode.Home)||Input.GetKey(KeyCode.Escape)||Input.GetKey(KeyCode.Menu)){
			// Without this check, a held key would save the already-zero time scale on later
			// frames.
			if(!quit.activeSelf){
				quit.SetActive(true);
				currentTimeScale=Time.timeScale;
				musicController.BroadcastMessage("OnApplicationPause",true);
				Time.timeScale=0;
			}
		}
		
		
	}
	
	void MusicPlay()
	{
		musicController.BroadcastMessage("OnApplicationPause",false);
	}
}
