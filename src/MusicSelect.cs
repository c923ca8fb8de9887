/*
 * Assigns one of the first three clips at random on Awake.
 */
using System;
using UnityEngine;

public class MusicSelect : MonoBehaviour
{
	private void Awake()
	{
		int index = UnityEngine.Random.Range(0, 3);
		base.audio.clip = this.audioClip[index];
	}

	public AudioClip[] audioClip;
}
