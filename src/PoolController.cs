using UnityEngine;
using System.Collections;

/// <summary>
/// Hit effects from the pool: each shows a pooled copy of its prefab at the point, turned the given
/// way, and hands it back after its time.
/// </summary>
public class PoolController : MonoBehaviour {

	public GameObject blood;
	public GameObject baoDian;
	public GameObject railBloodSlow;

	public float bloodTime = 0.5f;
	public float baoDianTime = 0.3f;
	public float railBloodSlowTime = 0.5f;

	private GamePool gamePool;

	void Awake () {
		gamePool = GetComponent<GamePool>();
	}

	// The caller runs these on its bullet, which may go back to the pool first, so the wait runs
	// here on the pool.
	private IEnumerator KillAfter (GameObject obj, float time) {
		yield return new WaitForSeconds(time);
		gamePool.Kill(obj);
	}

	// direction is the sign of the effect's x scale.
	public IEnumerator CreateBlood (Vector3 point, float direction) {
		GameObject obj = gamePool.Initialize(blood, point);
		obj.transform.localScale = new Vector3(Mathf.Abs(obj.transform.localScale.x) * direction, obj.transform.localScale.y, obj.transform.localScale.z);
		StartCoroutine(KillAfter(obj, bloodTime));
		yield break;
	}

	public IEnumerator CreateBaoDian (Vector3 point, float direction) {
		GameObject obj = gamePool.Initialize(baoDian, point);
		obj.transform.localScale = new Vector3(Mathf.Abs(obj.transform.localScale.x) * direction, obj.transform.localScale.y, obj.transform.localScale.z);
		StartCoroutine(KillAfter(obj, baoDianTime));
		yield break;
	}

	// angle is the effect's y rotation.
	public IEnumerator CreateRailBloodSlow (Vector3 point, float angle) {
		GameObject obj = gamePool.Initialize(railBloodSlow, point);
		obj.transform.eulerAngles = new Vector3(obj.transform.eulerAngles.x, angle, obj.transform.eulerAngles.z);
		StartCoroutine(KillAfter(obj, railBloodSlowTime));
		yield break;
	}
}
