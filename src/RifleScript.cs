/*
 * Produces a rifle's firing effects. ShowMuzzleFlash shows the flash at once, always starts
 * CreateBulletShells and holds the flash for 0.2 seconds. CreateBullet takes its vertical spread
 * from BulletY0Range, keyed on the weapon's name. Pooled objects come from the GamePool found in
 * Start and go back after fixed delays, so Start must run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RifleScript :MonoBehaviour
{
	public Transform muzzleflasfPos;
	public Transform bulletPos;
	public Transform bullet_fPos;
	[HideInInspector]
	public Transform thisTransform;
	public float bullet_fVelocity = 20f;
	private GamePool gamePool;
	private void  Start ()
	{
		gamePool = GameObject.Find("Pool").GetComponent<GamePool>();
		thisTransform = transform;
	}
	private IEnumerator ShowMuzzleFlash ()
	{
		Vector3 pos = muzzleflasfPos.position;
		Transform muzzle	= gamePool.InitializeFlash2(pos).transform;
		muzzle.gameObject.BroadcastMessage("LightIntensityChange");
		
		StartCoroutine(CreateBulletShells());
		
		// This uses the same facing test as the bullet direction: grandparent x scale 1 flips the
		// flash to -1.
		if( thisTransform.parent.parent.localScale.x == 1) {
			muzzle.localScale=new Vector3(-1,muzzle.localScale.y,muzzle.localScale.z);
		}
		else {
			muzzle.localScale=new Vector3(1,muzzle.localScale.y,muzzle.localScale.z);
		}
		
		tk2dSpriteAnimator sprite=muzzle.gameObject.GetComponent<tk2dSpriteAnimator>();
		// This picks clip MuzzleLength0 to MuzzleLength5, since the integer max is excluded.
		int m=Random.Range(0,6);
		sprite.Play("MuzzleLength"+m);		
		if( Time.timeScale < 1f) {
			sprite.SetFrame(10);
		}
		else {
			sprite.SetFrame(30);
		}
		// The flash follows the weapon while parented and is detached before it returns to the
		// pool.
		muzzle.parent = transform;
		yield return new WaitForSeconds(0.2f);
		muzzle.parent = null;
		gamePool.KillFlash2(muzzle.gameObject);
		
	}
	
	
	private IEnumerator CreateBulletShells ()
	{
		yield return new WaitForSeconds(0.2f);
		Transform bullet= gamePool.InitializeRifleBullet(bulletPos.position).transform;
		bullet.localScale = Vector3.one;
		// Shell force is 10 to 15 times the facing sign in x and 10 to 15 up, so shells fly
		// opposite the bullet.
		bullet.rigidbody.AddForceAtPosition(
			new Vector3 (Random.Range(10f,15f) * thisTransform.parent.parent.localScale.x,Random.Range(10f,15f),0),
			new Vector3 (bulletPos.position.x + Random.Range(-5,5),0,0));
		yield return new WaitForSeconds(1.5f);
		gamePool.KillRifleBullet(bullet.gameObject);
	}
	
	private IEnumerator CreateBullet ()
	{
		Transform bullet_f=  gamePool.InitializeBullet_f(bullet_fPos.position).transform;
		BulletFire bulletFire = bullet_f.GetComponent<BulletFire>();
		// y0 becomes the vertical velocity component, so a wider range spreads shots more.
		float y0 = BulletY0Range();
		bullet_f.right=new Vector3(-thisTransform.parent.parent.localScale.x*bullet_fVelocity,y0,0);
		bullet_f.rigidbody.velocity=new Vector3(-thisTransform.parent.parent.localScale.x*bullet_fVelocity,y0,0);
		yield return new WaitForSeconds(1.0f);
		// CloseComponent(false) runs one second in. Half a second later the pool gets the bullet
		// back, with right reset to Vector3.right before CloseComponent(true).
		bulletFire.CloseComponent(false);
		yield return new WaitForSeconds(0.5f);
		gamePool.KillBullet_f(bullet_f.gameObject);
		bullet_f.right=Vector3.right;
		bulletFire.CloseComponent(true);
	}
	
	private float BulletY0Range() {
		float back = 0;
		// Names carry Unity's "(Clone)" suffix, and an unlisted name gives 0, a level shot.
		switch(gameObject.name) {
		case "M4A1(Clone)":
			back = Random.Range(-0.6f, 0.6f);
			break;
		case "M4AX(Clone)":
			back = Random.Range(-0.6f, 0.6f);
			break;
		case "AK47(Clone)":
			back = Random.Range(-0.4f, 0.4f);
			break;
		case "LordofWar(Clone)":
			back = Random.Range(-0.6f, 0.6f);
			break;
		case "Sniper(Clone)":
			back = Random.Range(-0.4f, 0.4f);
			break;
		case "Rainstorm(Clone)":
			back = Random.Range(-0.4f, 0.4f);
			break;
		case "Rattlesnake(Clone)":
			back = Random.Range(-0.4f, 0.4f);
			break;		
		case "Scorpion(Clone)":
			back = Random.Range(-0.4f, 0.4f);
			break;
		case "Python(Clone)":
			back = Random.Range(-0.4f, 0.4f);
			break;
		case "SuperRifle(Clone)":
			back = Random.Range(-0.4f, 0.4f);
			break;		
		case "P91(Clone)":
			back = Random.Range(-0.4f, 0.4f);
			break;		
		case "M249(Clone)":
			// The asymmetric range of -0.2 to 0.4 biases these shots upward.
			back = Random.Range(-0.2f, 0.4f);
			break;
		case "MadDog(Clone)":
			back = Random.Range(-0.4f, 0.4f);
			break;		
		case "xxxxxxxxxxxx(Clone)":
			back = Random.Range(-0.2f, 0.4f);
			break;		
		case "xxxxxxxxxxxxxx(Clone)":
			back = Random.Range(-0.2f, 0.4f);
			break;		
		}
		return back;
	}
}
