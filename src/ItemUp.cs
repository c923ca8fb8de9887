/*
 * Keeps this object at the player's x minus 0.4 each frame; HealthUp, SkillUp and RecoverUp swap
 * the mesh texture and restart the "start" animation at double speed.
 */
using UnityEngine;

public class ItemUp : MonoBehaviour {
	Animation animationTarget;
	
	Transform playerTransform;
	Transform thisTransform;
	
	public SkinnedMeshRenderer meshRenderer;
	public Texture2D healthTexture;
	public Texture2D skillTexture;
	public Texture2D recoverTexture;
	
	// Use this for initialization
	void Start ()
	{
		animationTarget = animation;
		thisTransform = transform;
		
		playerTransform = GameObject.Find("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Only x follows the player; y and z keep this object's own values.
		thisTransform.position = new Vector3(playerTransform.position.x - 0.4f, thisTransform.position.y, thisTransform.position.z);
	}
	
	void HealthUp()
	{
		meshRenderer.material.mainTexture = healthTexture;
		// PlayNow starts the clip at once instead of queuing it behind a running one.
		animationTarget.PlayQueued("start", QueueMode.PlayNow).speed = 2;
	}
	
	void SkillUp()
	{
		meshRenderer.material.mainTexture = skillTexture;
		animationTarget.PlayQueued("start", QueueMode.PlayNow).speed = 2;
	}
	
	void RecoverUp()
	{
		meshRenderer.material.mainTexture = recoverTexture;
		animationTarget.PlayQueued("start", QueueMode.PlayNow).speed = 2;
	}
}
