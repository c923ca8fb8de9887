using UnityEngine;

public class PixelPerfectSize : MonoBehaviour {
	private Vector3 localScale;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Copies z from y every frame, so a change to y from any source is mirrored into z by the
		// next Update.
		localScale = transform.localScale;
		localScale.z = localScale.y;
		transform.localScale = localScale;
	}
}
