/*
 * Explodes a rocket on its first trigger contact with an enemy or a surface. It plays a blast clip
 * picked by time scale, disables its collider and first child, and applies falloff damage along a
 * horizontal line. The player's current weapon sets that damage. A pooled explosion then animates
 * for 0.85 s and is returned to the pool. The exploded flag keeps later contacts from repeating
 * any of this.
 */
using UnityEngine;
using System.Collections;

public class RocketExp : MonoBehaviour
{
	[HideInInspector]
	public GameObject mainCamera;

	[HideInInspector]
	public bool exploded = false;
	private GamePool gamePool;
	private PlayerController playerController;
	private GameObject player;
	private WeaponController weaponController;
	private int currentWeapon;
	private UISprite sprite;

	public AudioClip gunShotAudio;
	public AudioClip gunShotAudioSlow;
	public AudioClip sound;
	public AudioClip soundSlow;
	public BoxCollider boxCollider;


	//The area covered by the explosion
	public float damageRange = 1.0f;
	//To break the boxes
	public float bulletImpact = 0.5f;
	
	private void Start() {
		gamePool = GameObject.Find("Pool").GetComponent<GamePool>();
		mainCamera = GameObject.FindWithTag("MainCamera");
		player = GameObject.Find("Player");
		playerController = player.GetComponent<PlayerController>();
	}
	
	void PlayAudio(){
		if(Time.timeScale < 1){
			audio.PlayOneShot(gunShotAudioSlow);
		}else{
			audio.PlayOneShot(gunShotAudio);
		}
	}
	
	IEnumerator OnTriggerEnter(Collider other) {
		
		//To avoid multiple sends of the message
		if(exploded) yield break;
		
		if(other.gameObject.CompareTag("Enemy")
		   || other.gameObject.CompareTag("SurfaceCollider")){
			audio.Stop();
			// A time scale below 1 counts as slow motion and selects the slow clip.
			if(Time.timeScale < 1){
				audio.PlayOneShot(soundSlow);
			}else{
				audio.PlayOneShot(sound);	
			}

			// This is set before the coroutine yields, so any later contact leaves at the early
			// exit.
			exploded = true;
			CloseComponent(false);
			CastExplosionDamage();
			// The explosion sits 0.2 units above the rocket and slightly toward the camera.
			GameObject explosion = gamePool.InitializeExplosion(transform.position + new Vector3(0, 0.2f, -0.2f));
			explosion.BroadcastMessage("LightIntensityChange");
			tk2dSpriteAnimator sprite = explosion.GetComponent<tk2dSpriteAnimator>();
			sprite.Play("Explosion");
			yield return new WaitForSeconds (0.85f);
			gamePool.KillExplosion(explosion);
		}
	}
	
	private void CastExplosionDamage() {
		currentWeapon = playerController.currentWeapon;
		weaponController = playerController.playerWeapons[currentWeapon].GetChild(0).GetComponent <WeaponController> ();
		int enemyMask = 1 << 9;
		float damageAmount = weaponController.currentDamage;
		
		//Apply damage in a line basis
		RaycastHit[] hits = Physics.RaycastAll(transform.position - new Vector3(damageRange, 0, 0), Vector3.right, damageRange * 2, enemyMask);
		
		// The ray covers damageRange on both sides of the rocket, on layer 9 only. Each hit's
		// offset from the rocket is |hit.distance − damageRange|.
		foreach(RaycastHit hit in hits) {
			float decreasedDamage = damageAmount;
			//Decrease the damage depending of the distance from the hit
			if(Mathf.Abs(hit.distance-damageRange) > 1.0f) {
				// The damage is divided by offsets past 1 unit. With damageRange 4, a hit at
				// distance 7 is 3 away and gets damage/3. With the default range of 1, the offset
				// never passes 1.
				decreasedDamage = damageAmount/Mathf.Abs(hit.distance-damageRange);
			}
			hit.collider.SendMessageUpwards("ApplyDamage", decreasedDamage, SendMessageOptions.DontRequireReceiver);
		}

		mainCamera.SendMessage("ExpShake");
	}
	
	public void CloseComponent(bool enable){
		boxCollider.enabled = enable;
		transform.GetChild(0).gameObject.SetActive(enable);
	}
}
