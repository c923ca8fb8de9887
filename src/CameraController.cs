using UnityEngine;
using System.Collections;

/// <summary>
/// On both camera objects. The one tagged CameraShake follows the player's x (the MainCamera and the
/// background ride under it) and does the shaking; ExpShake, sent to the MainCamera, asks it to
/// shake for shakeTime by up to shakeAmount and then puts it back where it rests.
/// </summary>
public class CameraController : MonoBehaviour {

	public float shakeTime = 0.3f;
	public float shakeAmount = 0.1f;

	private Transform target;
	private float shakeEndTime;
	private bool shaking;
	// Where the object stands without the shake.
	private Vector3 restPosition;

	void Start () {
		if (CompareTag("CameraShake")) {
			target = GameObject.FindWithTag("Player").transform;
		}
	}

	void LateUpdate () {
		if (!target && !shaking && Time.time >= shakeEndTime) {
			return;
		}
		Vector3 pos = shaking ? restPosition : transform.position;
		if (target) {
			pos = new Vector3(target.position.x, pos.y, pos.z);
		}
		restPosition = pos;
		shaking = Time.time < shakeEndTime;
		if (shaking) {
			pos += new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0f);
		}
		transform.position = pos;
	}

	void RemoveTarget () {
		target = null;
	}

	void ExpShake () {
		CameraController shake = GameObject.FindWithTag("CameraShake").GetComponent<CameraController>();
		shake.shakeEndTime = Time.time + shake.shakeTime;
	}
}
