/*
 * Waits half a second after this scene starts, then loads the scene named WeaponScene.
 */
using UnityEngine;
using System.Collections;

public class WeaponSceneLoading : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine(LoadLevelParts());
	}


	IEnumerator LoadLevelParts() {
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel("WeaponScene");
	}
}
