/*
 * Wraps the attached audio source. While it is playing, it keeps the playback position across
 * OnApplicationPause, so a resume restarts from where the pause stopped it.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
	private void Start()
	{
	}

	public void OnApplicationPause(bool pause)
	{
		if (this.isPlaying)
		{
			if (pause)
			{
				this.time = base.audio.time;
				base.audio.Stop();
			}
			else
			{
				base.audio.time = this.time;
				base.audio.Play();
			}
		}
	}

	public void Play()
	{
		this.isPlaying = true;
		base.audio.Play();
	}

	public void Stop()
	{
		this.isPlaying = false;
		base.audio.Stop();
	}

	public void Pause()
	{
		this.isPlaying = false;
		base.audio.Pause();
	}

	private bool isPlaying;
	
	private float time;
}
