/*
 * Spawns a pistol's firing effects from the GamePool found in Start. ShowMuzzleFlash waits
 * briefly, shows a random muzzle flash clip and, if enabled, starts CreateBulletShells, which
 * ejects a physics shell. CreateBullet launches a pooled projectile. Each coroutine takes its
 * object from the pool and returns it after a fixed delay. Facing comes from the grandparent's x
 * scale, read through thisTransform, so Start must run before any coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PistolScript :MonoBehaviour {
	public Transform MuzzleflashPos;
	public Transform bulletPos;
	public Transform bullet_fPos;
	private GamePool gamePool;
	[HideInInspector]
	public Transform thisTransform;
	public float bullet_fVelocity = 20f;
	public bool isHaveBulletShells = true;
	private void  Start ()
	{
		gamePool = GameObject.Find("Pool").GetComponent<GamePool>();
		thisTransform = transform;
	}
	private IEnumerator ShowMuzzleFlash ()
	{
		yield return new WaitForSeconds(0.05f);
		Vector3 pos = MuzzleflashPos.position;
		Transform muzzle	= gamePool.InitializeFlash2(pos).transform;
		muzzle.gameObject.BroadcastMessage("LightIntensityChange");
		
		if (isHaveBulletShells) {
			StartCoroutine(CreateBulletShells());
		}
		
		// Facing right (scale 1) mirrors the flash to x scale -1, and any other scale gives 1.
		if( thisTransform.parent.parent.localScale.x == 1f ) {
			muzzle.localScale=new Vector3(-1,muzzle.localScale.y,muzzle.localScale.z);
		}
		else {
			muzzle.localScale=new Vector3(1,muzzle.localScale.y,muzzle.localScale.z);
		}
		
		tk2dSpriteAnimator sprite= muzzle.gameObject.GetComponent<tk2dSpriteAnimator>();
		// Integer Range excludes its max, so m runs 0 to 5 and picks one of six clips.
		int m=Random.Range(0,6);
		sprite.Play("MuzzleLength"+m);		
		// Under slow motion the animator is set to frame 10 rather than 30.
		if( Time.timeScale < 1f) {
			sprite.SetFrame(10);
		}
		else {
			sprite.SetFrame(30);
		}
		// Parenting keeps the flash following the weapon while it shows, and it is detached before
		// going back to the pool.
		muzzle.parent = transform;
		yield return new WaitForSeconds(0.25f);
		muzzle.parent = null;
		gamePool.KillFlash2(muzzle.gameObject);
		
	}
	
	
	private IEnumerator CreateBulletShells ()
	{
		yield return new WaitForSeconds(0.2f);
		Transform bullet= gamePool.InitializePistolBullet(bulletPos.position).transform;
		bullet.localScale = Vector3.one;
		// With grandparent scale 1 the shell is pushed +10 to 15 in x, opposite the bullet's
		// travel. The integer offset runs -5 to 4.
		bullet.rigidbody.AddForceAtPosition(
			new Vector3 (Random.Range(10f,15f) * thisTransform.parent.parent.localScale.x,Random.Range(10f,15f),0),
			new Vector3 (bulletPos.position.x + Random.Range(-5,5),0,0));
		yield return new WaitForSeconds(1.5f);
		gamePool.KillPistolBullet(bullet.gameObject);
	}
	
	private IEnumerator CreateBullet ()
	{
		Transform bullet_f=gamePool.InitializeBullet_f(bullet_fPos.position).transform;
		BulletFire bulletFire = bullet_f.GetComponent<BulletFire>();
		float y0 = Random.Range(-0.3f, 0.3f);
		// Scale 1 and velocity 20 give x = -20, so the bullet faces and flies the same way, with a
		// random y of up to 0.3.
		bullet_f.right=new Vector3(-thisTransform.parent.parent.localScale.x*bullet_fVelocity,y0,0f);
		bullet_f.rigidbody.velocity=new Vector3(-thisTransform.parent.parent.localScale.x*bullet_fVelocity,y0,0f);
		yield return new WaitForSeconds(1.0f);
		bulletFire.CloseComponent(false);
		yield return new WaitForSeconds(0.5f);
		gamePool.KillBullet_f(bullet_f.gameObject);
		// The direction is reset after pooling so the next reuse starts from Vector3.right.
		bullet_f.right=Vector3.right;
		bulletFire.CloseComponent(true);
	}
	
	private float BulletY0Range() {
		float back = 0;
		// Spread is keyed on the instance name including Unity's "(Clone)" suffix, and an unlisted
		// name returns 0.
		switch(gameObject.name) {
		case "Pistol(Clone)":
			back = Random.Range(-0.4f, 0.4f);
			break;
		case "Uzi(Clone)":
			back = Random.Range(-0.6f, 0.6f);
			break;
		case "Hummingbird(Clone)":
			back = Random.Range(-0.4f, 0.4f);
			break;
		case "M92FS(Clone)":
			back = Random.Range(-0.4f, 0.4f);
			break;
		case "M99(Clone)":
			back = Random.Range(-0.2f, 0.2f);
			break;
		case "MauserM1932(Clone)":
			back = Random.Range(-0.3f, 0.3f);
			break;
		case "P90-W(Clone)":
			back = Random.Range(-0.3f, 0.3f);
			break;		
		case "MauserM2032(Clone)":
			back = Random.Range(-0.3f, 0.3f);
			break;
		case "DesertEagle(Clone)":
			back = Random.Range(-0.3f, 0.3f);
			break;
		case "EagleEye(Clone)":
			back = Random.Range(-0.3f, 0.3f);
			break;		
		case "RevolverPistol(Clone)":
			back = Random.Range(-0.3f, 0.3f);
			break;		
		case "Lawman(Clone)":
			back = Random.Range(-0.3f, 0.3f);
			break;		
		case "xxxxxxxxx(Clone)":
			back = Random.Range(-0.3f, 0.3f);
			break;
		}
		return back;
	}
	
}
