/*
 * Loads the endless scene as soon as this object starts.
 */
using UnityEngine;

public class EndlessSceneLoading : MonoBehaviour
{
	private void Start()
	{
		this.LoadLevelParts();
	}

	private void LoadLevelParts()
	{
		Application.LoadLevel("EndlessScene");
	}

	private AdManager admanager;
}
