/*
 * Recycles copies of the prefabs held in its fields instead of creating and destroying them each
 * time. Every named Initialize and Kill method forwards to the shared Initialize and Kill. The
 * pools dictionary is the only state: it maps each prefab to every copy ever made from it, and a
 * copy is free exactly while it is inactive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps reusable copies of each prefab. Initialize hands out an inactive copy, or a new one, at a
/// position and active; Kill deactivates it so it can be handed out again.
/// </summary>
public class GamePool : MonoBehaviour {

	/// <summary>
	/// Each prefab is also its pool's dictionary key, so two fields holding the same prefab share
	/// one pool.
	/// </summary>
	public GameObject zombie1;
	public GameObject zombie2;
	public GameObject zombie3;
	public GameObject zombie4;
	public GameObject zombie5;
	public GameObject zombie6;
	public GameObject zombie7;
	public GameObject zombie8;
	public GameObject flash;
	public GameObject flash2;
	public GameObject explosion;
	public GameObject pistolBullet;
	public GameObject rifleBullet;
	public GameObject shotgunBullet;
	public GameObject bullet_f;
	public GameObject rocket;

	// The copies of each prefab, active or not.
	private Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	public GameObject Initialize (GameObject prefab, Vector3 position) {
		List<GameObject> list;
		if (!pools.TryGetValue(prefab, out list)) {
			list = new List<GameObject>();
			pools.Add(prefab, list);
		}
		GameObject obj = null;
		// Takes the first inactive copy in creation order. With A active and B and C inactive, B
		// is returned. Lists never shrink, so each one ends as long as the most copies ever active
		// at once.
		foreach (GameObject pooled in list) {
			if (!pooled.activeSelf) {
				obj = pooled;
				break;
			}
		}
		// No free copy is left. With A, B and C all active, a fourth copy is made and appended.
		if (obj == null) {
			obj = Instantiate(prefab);
			list.Add(obj);
		}
		// The copy is moved before it is activated, so scripts that run on activation see the new
		// position rather than the spot where it was killed.
		obj.transform.position = position;
		obj.SetActive(true);
		return obj;
	}

	/// <summary>
	/// The copy stays in its list and will be handed out again. An object that Initialize never
	/// returned is deactivated but joins no pool.
	/// </summary>
	public void Kill (GameObject obj) {
		obj.SetActive(false);
	}

	public GameObject InitializeZombie1 (Vector3 position) { return Initialize(zombie1, position); }
	public GameObject InitializeZombie2 (Vector3 position) { return Initialize(zombie2, position); }
	public GameObject InitializeZombie3 (Vector3 position) { return Initialize(zombie3, position); }
	public GameObject InitializeZombie4 (Vector3 position) { return Initialize(zombie4, position); }
	public GameObject InitializeZombie5 (Vector3 position) { return Initialize(zombie5, position); }
	public GameObject InitializeZombie6 (Vector3 position) { return Initialize(zombie6, position); }
	public GameObject InitializeZombie7 (Vector3 position) { return Initialize(zombie7, position); }
	public GameObject InitializeZombie8 (Vector3 position) { return Initialize(zombie8, position); }

	public GameObject InitializeFlash (Vector3 position) { return Initialize(flash, position); }
	/// <summary>
	/// Each Kill variant ignores the prefab it names. Any of them, or Kill itself (which the zombie
	/// copies need), frees any pooled object.
	/// </summary>
	public void KillFlash (GameObject obj) { Kill(obj); }

	public GameObject InitializeFlash2 (Vector3 position) { return Initialize(flash2, position); }
	public void KillFlash2 (GameObject obj) { Kill(obj); }

	public GameObject InitializeExplosion (Vector3 position) { return Initialize(explosion, position); }
	public void KillExplosion (GameObject obj) { Kill(obj); }

	public GameObject InitializePistolBullet (Vector3 position) { return Initialize(pistolBullet, position); }
	public void KillPistolBullet (GameObject obj) { Kill(obj); }

	public GameObject InitializeRifleBullet (Vector3 position) { return Initialize(rifleBullet, position); }
	public void KillRifleBullet (GameObject obj) { Kill(obj); }

	public GameObject InitializeShotgunBullet (Vector3 position) { return Initialize(shotgunBullet, position); }
	public void KillShotgunBullet (GameObject obj) { Kill(obj); }

	public GameObject InitializeBullet_f (Vector3 position) { return Initialize(bullet_f, position); }
	public void KillBullet_f (GameObject obj) { Kill(obj); }

	public GameObject InitializeRocket (Vector3 position) { return Initialize(rocket, position); }
	public void KillRocket (GameObject obj) { Kill(obj); }
}
