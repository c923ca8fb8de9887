/*
 * Fires one silenced round. After 0.05 seconds a flash from the second flash pool appears with one
 * of six random animations, and 0.2 seconds after that a shell is ejected. The single bullet flies
 * almost level and goes back to the pool after 1.5 seconds. Every pooled object comes from the
 * GamePool that Start finds.
 */
using UnityEngine;
using System.Collections;

public class SilencedPistolScript : MonoBehaviour {
	
	public Transform bulletPos;
	public Transform bullet_fPos;
	public Transform MuzzleflashPos;
	
	[HideInInspector] public Transform thisTransform;
	
	private GamePool gamePool;
	
	public float bullet_fVelocity = 20;
	
	// Use this for initialization
	void Start () {
		
		gamePool = GameObject.Find("Pool").GetComponent<GamePool>();
		thisTransform = transform;
	}
	
	private IEnumerator ShowMuzzleFlash()
	{
		yield return new WaitForSeconds(.05f);
		
		Vector3 pos = MuzzleflashPos.position;
		GameObject muzzle = gamePool.InitializeFlash2(pos);
		muzzle.BroadcastMessage ("LightIntensityChange");
		
		// Half scale is set first; the facing branch below changes only x, so y and z stay at 0.5.
		muzzle.transform.localScale  = Vector3.one * 0.5f;
		
		StartCoroutine(CreateBulletShells());
		
		if(thisTransform.parent.parent.localScale.x == 1)
		{
			muzzle.transform.localScale = new Vector3(-1,muzzle.transform.localScale.y,muzzle.transform.localScale.z);
		}
		else
		{
			muzzle.transform.localScale = new Vector3(1,muzzle.transform.localScale.y,muzzle.transform.localScale.z);
		}
		
		tk2dSpriteAnimator sprite = muzzle.transform.GetComponent<tk2dSpriteAnimator>();
		
		// Integer Random.Range excludes its upper bound, so this picks MuzzleLength0 through
		// MuzzleLength5.
		var anim = Random.Range(0,6);
		sprite.Play("MuzzleLength"+anim);
		
		// A time scale below 1 starts the animation at frame 10 instead of 30.
		if(Time.timeScale < 1)
			sprite.SetFrame(10);
		else
			sprite.SetFrame(30);
		
		muzzle.transform.parent = transform;
		
		yield return new WaitForSeconds(.25f);
		
		muzzle.transform.parent = null;
		gamePool.KillFlash2(muzzle);
		muzzle.transform.localScale = Vector3.one;
	}
	
	private IEnumerator CreateBulletShells()
	{
		yield return new WaitForSeconds(.2f);
		
		GameObject bullet = gamePool.InitializePistolBullet(bulletPos.position);
		
		// The sideways force is 5 to 10 along the facing and the upward force is 10 to 15, applied
		// at a point shifted by an integer x offset.
		bullet.rigidbody.AddForceAtPosition(new Vector3(Random.Range(5f,10f)*thisTransform.parent.parent.localScale.x,Random.Range(10f,15f),0), new Vector3(bulletPos.position.x +Random.Range(-5,5),0,0));
		
		yield return new WaitForSeconds(1.5f);
		gamePool.KillPistolBullet(bullet);
	}
	
	private IEnumerator CreateBullet()
	{
		GameObject bullet_f = gamePool.InitializeBullet_f(bullet_fPos.position);
		BulletFire bulletFire = bullet_f.GetComponent<BulletFire>();
		// The y spread is only ±0.3 against 20 on x, and no random speed factor is applied.
		var y0 = Random.Range(-0.3f , 0.3f);
		bullet_f.transform.right = new Vector3(-thisTransform.parent.parent.localScale.x * bullet_fVelocity, y0, 0);
		
		bullet_f.rigidbody.velocity = new Vector3(-thisTransform.parent.parent.localScale.x * bullet_fVelocity, y0, 0);
		yield return new WaitForSeconds (1f);
		
		bulletFire.CloseComponent(false);
		yield return new WaitForSeconds(.5f);
		
		gamePool.KillBullet_f(bullet_f);
		bullet_f.transform.right = Vector3.right;
		// The orientation is reset and CloseComponent(true) is called after the return, so the
		// pooled bullet starts its next use from the same state.
		bulletFire.CloseComponent(true);
	}
}
