/*
 * Fires a rocket with a muzzle flash, both taken from the GamePool that Start finds and given back
 * after fixed delays. FireProjectile starts ShowMuzzleFlash, waits 0.05 seconds, then launches the
 * rocket along x. Both coroutines use gamePool and thisTransform, so Start must have run first.
 */
using UnityEngine;
using System.Collections;

public class RocketScript : MonoBehaviour {

	public Transform muzzleflahPos;
	public Transform bulletPos;

	[HideInInspector] public Transform thisTransform;

	private GamePool gamePool;

	public float rocketVelocity = 12;

	// Use this for initialization
	void Start () {	

		// If no object is named Pool, or it has no GamePool, this line throws.
		gamePool = GameObject.Find("Pool").GetComponent<GamePool>();
		thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private IEnumerator ShowMuzzleFlash()
	{
		Vector3 pos = muzzleflahPos.position;
		GameObject muzzle = gamePool.InitializeFlash(pos);
		muzzle.BroadcastMessage ("LightIntensityChange");
		// A grandparent x scale of exactly 1 gives the flash an x scale of -1; any other value
		// gives 1.
		if(thisTransform.parent.parent.localScale.x == 1)
		{
			muzzle.transform.localScale = new Vector3(-1,muzzle.transform.localScale.y,muzzle.transform.localScale.z);
		}
		else
		{
			muzzle.transform.localScale = new Vector3(1,muzzle.transform.localScale.y,muzzle.transform.localScale.z);
		}
		
		tk2dSpriteAnimator sprite = muzzle.GetComponent<tk2dSpriteAnimator>();
		
		sprite.Play("MuzzleShort");
		if(Time.timeScale < 1)
			sprite.SetFrame(10);
		else
			sprite.SetFrame(30);
		// The flash is parented so it follows the muzzle while it plays, and unparented before it
		// goes back to the pool.
		muzzle.transform.parent = transform;
		
		yield return new WaitForSeconds(.7f);
		
		muzzle.transform.parent = null;
		gamePool.KillFlash(muzzle);
	}
	
	private IEnumerator FireProjectile()
	{ 
		StartCoroutine(ShowMuzzleFlash());
		
		yield return new WaitForSeconds(.05f);
		GameObject bullet = gamePool.InitializeRocket(bulletPos.position);

		bullet.SendMessage ("CloseComponent", true);
		bullet.SendMessage ("PlayAudio");

		if(thisTransform.parent.parent.localScale.x == 1)
		{
			bullet.transform.localScale = new Vector3(-1,bullet.transform.localScale.y,bullet.transform.localScale.z);
		}
		else
		{
			bullet.transform.localScale = new Vector3(1,bullet.transform.localScale.y,bullet.transform.localScale.z);
		}
		
		
		// With rocketVelocity 12 and a grandparent x scale of 1, the rocket moves at -12 along x;
		// at -1 it moves at +12.
		bullet.rigidbody.velocity = new Vector3(-rocketVelocity *  thisTransform.parent.parent.localScale.x, 0, 0);
		
		RocketExp script = bullet.GetComponent<RocketExp>();
		// Rockets are reused from the pool, so this flag is cleared on every launch.
		script.exploded = false;
		
		yield return new WaitForSeconds(2.5f);
		gamePool.KillRocket(bullet);
	}
}
