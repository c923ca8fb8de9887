using UnityEngine;
using System.Collections;

/// <summary>
/// On the root of each weapon model, beside its weapon-type script. It paces the shots, plays the
/// weapon's clips and sounds, heats the icon and deals the damage of a bullet that hit, or of
/// each stroke of the saw, which has no bullet.
/// </summary>
public class WeaponController : MonoBehaviour {

	// Whether the fire button repeats while held.
	public bool repeatBtn = true;
	[HideInInspector]
	public IconController iconScript;
	[HideInInspector]
	public float currentDamage;

	public float baseDamage = 10f;
	public float damageIncrementPerLevel = 2f;
	public float baseFireInterval = 0.2f;
	public float fireIntervalDecrementPerLevel = 0.01f;
	// Heat added to the icon per shot.
	public float heat = 0.5f;
	// How far Fire0 looks for the enemy that was hit; the saw's model sets its own short reach.
	public float range = 20f;

	public AudioClip fireAudio;
	public AudioClip fireAudioSlow;

	private float fireInterval;
	private float nextFireTime;
	private bool slowMotion;
	private bool isRocket;
	private bool isSaw;

	void Awake () {
		GameDataManager gameDataManager = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		// Example: baseDamage 10 with harm_level 3 gives 10 + 3 * 2 = 16.
		currentDamage = baseDamage + gameDataManager.gameData.harm_level * damageIncrementPerLevel;
		fireInterval = baseFireInterval - gameDataManager.gameData.fireRate_level * fireIntervalDecrementPerLevel;
		// The rocket's FireProjectile starts its own muzzle flash.
		isRocket = GetComponent<RocketScript>();
		// The saw fires nothing: its own shots deal the hit.
		isSaw = GetComponent<SawScript>();
	}

	// mode is 1 while moving and 2 while standing.
	void Fire (int mode) {
		if (iconScript.overheat || Time.time < nextFireTime) {
			return;
		}
		nextFireTime = Time.time + fireInterval;

		animation.Play("fire");
		if (slowMotion) {
			audio.PlayOneShot(fireAudioSlow);
		} else {
			audio.PlayOneShot(fireAudio);
		}

		// The weapon-type script's own coroutines; a script without one of them ignores it.
		if (!isRocket) {
			SendMessage("ShowMuzzleFlash", SendMessageOptions.DontRequireReceiver);
		}
		SendMessage("CreateBullet", SendMessageOptions.DontRequireReceiver);
		SendMessage("FireProjectile", SendMessageOptions.DontRequireReceiver);

		iconScript.HeatUp(heat);
		if (isSaw) {
			Fire0();
		}
	}

	/// <summary>
	/// A bullet of this weapon hit an enemy, or the saw struck: the nearest enemy (layer 9) in the
	/// line of fire and within range takes currentDamage. The weapon faces against the player's x
	/// scale, as the bullets fly.
	/// </summary>
	void Fire0 () {
		int enemyMask = 1 << 9;
		Vector3 direction = new Vector3(-Mathf.Sign(transform.parent.parent.localScale.x), 0, 0);
		RaycastHit[] hits = Physics.RaycastAll(transform.position, direction, range, enemyMask);
		if (hits.Length == 0) {
			return;
		}
		RaycastHit nearest = hits[0];
		foreach (RaycastHit hit in hits) {
			if (hit.distance < nearest.distance) {
				nearest = hit;
			}
		}
		nearest.collider.SendMessageUpwards("ApplyDamage", currentDamage, SendMessageOptions.DontRequireReceiver);
	}

	void PlayClip (string name) {
		animation.Play(name);
	}

	// The fire clip is not cut short by idle or run.
	void CrossFadeClip (string name) {
		if (!animation.IsPlaying("fire")) {
			animation.CrossFade(name);
		}
	}

	void ChangeColor (Color c) {
		GetComponentInChildren<SkinnedMeshRenderer>().material.color = c;
	}

	void EnableSlowMotion () {
		slowMotion = true;
	}

	void DisableSlowMotion () {
		slowMotion = false;
	}
}
