/*
 * Reacts when a bullet hits an enemy. It spawns blood, explosion and blood-trail effects through
 * the pool controller, mirrored to the player's facing, then slows the bullet and hides it.
 * CloseComponent turns the collider and the child mesh on or off together.
 */
using UnityEngine;
using System.Collections;

public class BulletFire : MonoBehaviour {

	private GameObject player;
	private GameObject pool;
	private PoolController poolController;

	public BoxCollider boxCollider;
	public MeshRenderer childMeshRenderer;

	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player");
		pool = GameObject.Find("Pool");
		poolController = pool.GetComponent<PoolController>();
	}

	/// <summary>
	/// This runs as a coroutine so the final hide can wait 0.5 s. Only an x scale of exactly 1 or
	/// -1 spawns effects; any other scale skips them but still hides the bullet.
	/// </summary>
	IEnumerator OnCollisionEnter(Collision other) {
		if (other.gameObject.CompareTag("Enemy")) {
			if(player.transform.localScale.x == 1){
					StartCoroutine(poolController.CreateBlood(other.contacts[0].point, 1f));
					StartCoroutine(poolController.CreateBaoDian(other.contacts[0].point + new Vector3(0, 0, -0.3f), 1f));
					StartCoroutine(poolController.CreateRailBloodSlow(other.contacts[0].point, 0));
			}else if(player.transform.localScale.x == -1){
					StartCoroutine(poolController.CreateBlood(other.contacts[0].point, -1f));
					StartCoroutine(poolController.CreateBaoDian(other.contacts[0].point + new Vector3(0, 0, -0.3f), -1f));
					StartCoroutine(poolController.CreateRailBloodSlow(other.contacts[0].point, 180f));
			}
			rigidbody.velocity = new Vector3(0.1f, 0, 0);
			// SendMessage uses its default options here, so the player object needs a Fire0
			// receiver.
			player.SendMessage("Fire0");
			childMeshRenderer.enabled = false;
			boxCollider.enabled = false;
			yield return new WaitForSeconds(0.5f);
			CloseComponent(false);
		}
		
	}
	
	public void CloseComponent(bool enable){
		boxCollider.enabled = enable;
		childMeshRenderer.enabled = enable;
	}

}
