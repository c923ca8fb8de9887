/*
 * Fires a shotgun blast made of a muzzle flash, one ejected shell and five pellets, all taken from
 * the GamePool that Start finds and given back after fixed delays. ShowMuzzleFlash starts
 * CreateBulletShells, so each flash brings one shell 0.2 seconds later. The grandparent's x scale
 * sets the direction of every part.
 */
using UnityEngine;
using System.Collections;

public class ScatteringScript : MonoBehaviour {

	
	public Transform muzzleflashPos;
	public Transform bulletPos;
	public Transform bullet_fPos;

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
		Vector3 pos = muzzleflashPos.position;
		GameObject muzzle = gamePool.InitializeFlash(pos);
		
		muzzle.BroadcastMessage ("LightIntensityChange");
		
		// The uniform 1.2 scale is set first; the facing branch below replaces only x, so y and z
		// stay at 1.2.
		muzzle.transform.localScale = Vector3.one*1.2f;
		
		StartCoroutine(CreateBulletShells());
		
		if(thisTransform.parent.parent.localScale.x == 1)
		{
			muzzle.transform.localScale = new Vector3(-1,muzzle.transform.localScale.y,muzzle.transform.localScale.z);
		}
		else
		{
			muzzle.transform.localScale = new Vector3(1,muzzle.transform.localScale.y,muzzle.transform.localScale.z);
		}
		
		tk2dSpriteAnimator sprite = muzzle.GetComponent<tk2dSpriteAnimator>();
		
		sprite.Play("MuzzleShortScat");

		muzzle.transform.parent = transform;
		
		yield return new WaitForSeconds(.7f);
		
		muzzle.transform.parent = null;
		gamePool.KillFlash(muzzle);
		// Unit scale is restored so the pooled flash is not reused at this size.
		muzzle.transform.localScale = Vector3.one;
	}
	
	private IEnumerator CreateBulletShells()
	{
		yield return new WaitForSeconds(.2f);
		
		GameObject bullet = gamePool.InitializeShotgunBullet(bulletPos.position);
		
		// Force is 10 to 15 along the facing and 10 to 15 upward. It is applied at a point whose x
		// is shifted by an integer from -5 to 4 and whose y is 0, which can also spin the shell.
		bullet.rigidbody.AddForceAtPosition(new Vector3(Random.Range(10f,15f)*thisTransform.parent.parent.localScale.x,Random.Range(10f,15f),0), new Vector3(bulletPos.position.x + Random.Range(-5,5),0,0));
		
		yield return new WaitForSeconds(1.5f);
		gamePool.KillShotgunBullet(bullet);
	}
	
	private IEnumerator CreateBullet()
	{
		GameObject[] bullet_f = new GameObject[5]; 
		BulletFire[] bulletFire = new BulletFire[5];
		
		for (int i = 0; i < 5; i++) {
			bullet_f[i] = gamePool.InitializeBullet_f(bullet_fPos.position);
			bulletFire[i] = bullet_f[i].GetComponent<BulletFire>();
			
			var y0 = Random.Range(-3.6f , 3.6f);
			// The pellet's right axis is set to its base velocity, so it faces the way it flies.
			bullet_f[i].transform.right = new Vector3(-thisTransform.parent.parent.localScale.x * bullet_fVelocity, y0, 0);
			var velocity0 = Random.Range(0f,1f);
			// The speed factor runs from 1 to 2. With bullet_fVelocity 20, a grandparent scale of
			// 1, y0 of 2 and velocity0 of 0.5, the velocity is (-30, 3, 0).
			bullet_f[i].rigidbody.velocity = new Vector3(-thisTransform.parent.parent.localScale.x * bullet_fVelocity, y0, 0) * (1+velocity0);
		}
		
		yield return new WaitForSeconds (1f);
		
		for (int i = 0; i < 5; i++) {
			// The pellets are kept in arrays so that all five can be closed after one second and
			// returned together 0.2 seconds later.
			bulletFire[i].CloseComponent(false);
		}
		
		yield return new WaitForSeconds(.2f);
		
		for (int i = 0; i < 5; i++) {
			gamePool.KillBullet_f(bullet_f[i]);
			// The orientation is reset so the pooled pellet starts its next use facing right.
			bullet_f[i].transform.right = Vector3.right;
			bulletFire[i].CloseComponent(true);
		}
	}
}
