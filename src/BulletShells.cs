/*
 * Plays a random shell sound when a shell lands on a surface collider, while isplay is true.
 */
using UnityEngine;

public class BulletShells : MonoBehaviour {

	private AudioSource bulletShellAudio;
	public AudioClip[] bulletShellClip;
	public bool isplay = true;
	private float playAudioTime;
	// Use this for initialization
	void Start () {
		bulletShellAudio = GameObject.FindWithTag("BulletShellsAudio").audio;
	}

	void OnCollisionEnter(Collision other) {
		if(other.gameObject.CompareTag ("SurfaceCollider") && isplay && playAudioTime < Time.time){
			// Integer Random.Range excludes the max, so only clips 0 and 1 are picked.
			int i = Random.Range(0, 2);
			bulletShellAudio.PlayOneShot(bulletShellClip[i]);
			// Limits each shell to one sound per second.
			playAudioTime = Time.time + 1.0f;
		}
	}
}
