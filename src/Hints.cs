/*
 * Closes a hint popup. ResumeGame restores time, unpauses the player, moves the Color Mask back
 * and destroys the popup object.
 */
using System;
using UnityEngine;

public class Hints : MonoBehaviour
{
	private void Start()
	{
		GameObject player = GameObject.Find("Player");
		this.playerScript = player.GetComponent<PlayerController>();
		this.skillController = player.GetComponent<SkillsController>();
		this.mask = GameObject.Find("Color Mask").transform;
	}

	private void ResumeGame()
	{
		// When skillStatus is 1, time resumes at 0.3 instead of 1, so that state keeps its slowed
		// speed after the hint.
		if (this.skillController.skillStatus == 1)
		{
			Time.timeScale = 0.3f;
		}
		else
		{
			Time.timeScale = 1f;
		}
		this.playerScript.paused = false;
		this.mask.localPosition = new Vector3(this.mask.localPosition.x, 13f, this.mask.localPosition.z);
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private PlayerController playerScript;

	private SkillsController skillController;

	private Transform mask;
}
