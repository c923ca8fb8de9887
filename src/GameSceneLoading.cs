/*
 * Loads the main game scene as soon as this object starts.
 */
using UnityEngine;

public class GameSceneLoading : MonoBehaviour
{
	private void Start()
	{
		this.LoadLevelParts();
	}
	
	private void LoadLevelParts() {
		Application.LoadLevel("GameScene");
	}

	private AdManager admanager;
}
