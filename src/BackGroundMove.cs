/*
 * Scrolls background layers opposite to the player's motion for a parallax effect, and wraps each
 * layer between two wall markers so the scenery repeats endlessly. Each frame it reads the
 * player's velocity from PlayerController and zeroes it when the player is paused or hasn't moved
 * since the last sample. It then shifts each layer by that velocity times its own speed factor.
 * When a layer passes the trailing wall, it is moved to the leading wall's x.
 */
using UnityEngine;

public class BackGroundMove : MonoBehaviour {
	
	
	private Transform cameraShake;
	private Transform player;
	private float time;
	private Vector3 lastPlayerPos;
	private PlayerController playerCon;
	
	public Transform backGround;
	private Vector3 playerVelocity;
	public Transform backpatch0;
	public Transform backpatch1;
	public Transform backpatch2;
	public Transform backpatch3;
	public Transform backpatch4;
	public Transform fog;
	public Transform wall1;
	public Transform wall2;
	public float moveSpeed;
	
	void  Start (){
		cameraShake = GameObject.FindWithTag("CameraShake").transform;	
		player = GameObject.FindWithTag("Player").transform;
		playerCon = player.GetComponent<PlayerController>();
		if(backGround)
				backGround.transform.parent = cameraShake;
	}

	void  Update (){
		playerVelocity = playerCon.playerVelocity;
		// Comparing with the sampled position stops the scenery when the player stands still, even
		// if the reported velocity isn't zero.
		if(lastPlayerPos == player.position||playerCon.paused){
			playerVelocity =Vector3.zero;
		}
		// Resamples the position about every two frames: at 60 fps, deltaTime is near 0.0167, so
		// the next sample is due about 0.033 s later.
		if(time<Time.time){
				lastPlayerPos=player.position;
				time = Time.time+2*Time.deltaTime;
		}


		// Layers that aren't assigned are skipped, so any subset of the five patches and the fog
		// can be used.
		if(backpatch0){
			backpatch0.Translate(-playerVelocity*moveSpeed);
		}
		if(backpatch1){
			backpatch1.Translate(-playerVelocity*moveSpeed);
		}
		if(backpatch2){
			// The added offsets give each layer its own speed: patch 2 moves 0.02 faster than
			// moveSpeed, patches 3 and 4 move 0.1 faster, and the fog moves 0.02 slower.
			backpatch2.Translate(-playerVelocity*(moveSpeed+0.02f));
		}
		if(backpatch3){
			backpatch3.Translate(-playerVelocity*(moveSpeed+0.1f));
		}
		if(backpatch4){
			backpatch4.Translate(-playerVelocity*(moveSpeed+0.1f));
		}
		if(fog){
			fog.Translate(-playerVelocity*(moveSpeed-0.02f));
		}
		
		// Moving right scrolls layers left. Once a layer's x is below wall1, it jumps to wall2's x
		// and keeps its y and z.
		if(playerVelocity.x>0){
			if(backpatch0){
				if(backpatch0.position.x<wall1.position.x){
					backpatch0.position = new Vector3(wall2.position.x,backpatch0.position.y,backpatch0.position.z);
				}
			}
			if(backpatch1){
				if(backpatch1.position.x<wall1.position.x){
					backpatch1.position = new Vector3(wall2.position.x,backpatch1.position.y,backpatch1.position.z);
				}
			}
			if(backpatch2){
				if(backpatch2.position.x<wall1.position.x){
					backpatch2.position = new Vector3(wall2.position.x,backpatch2.position.y,backpatch2.position.z);
				}
			}
			if(backpatch3){
				if(backpatch3.position.x<wall1.position.x){
					backpatch3.position = new Vector3(wall2.position.x,backpatch3.position.y,backpatch3.position.z);
				}
			}
			if(backpatch4){
				if(backpatch4.position.x<wall1.position.x){
					backpatch4.position = new Vector3(wall2.position.x,backpatch4.position.y,backpatch4.position.z);
				}
			}
			if(fog){
				if(fog.position.x<wall1.position.x){
					fog.position = new Vector3(wall2.position.x,fog.position.y,fog.position.z);
				}
			}
			
			
		}else if(playerVelocity.x<0){
			if(backpatch0){
				if(backpatch0.position.x>wall2.position.x){
					backpatch0.position = new Vector3(wall1.position.x,backpatch0.position.y,backpatch0.position.z);
				}
			}
			if(backpatch1){
				if(backpatch1.position.x>wall2.position.x){
					backpatch1.position = new Vector3(wall1.position.x,backpatch1.position.y,backpatch1.position.z);
				}
			}
			if(backpatch2){
				if(backpatch2.position.x>wall2.position.x){
					backpatch2.position = new Vector3(wall1.position.x,backpatch2.position.y,backpatch2.position.z);
				}
			}
			if(backpatch3){
				if(backpatch3.position.x>wall2.position.x){
					backpatch3.position = new Vector3(wall1.position.x,backpatch3.position.y,backpatch3.position.z);
				}
			}
			if(backpatch4){
				if(backpatch4.position.x>wall2.position.x){
					backpatch4.position = new Vector3(wall1.position.x,backpatch4.position.y,backpatch4.position.z);
				}
			}
			if(fog){
				if(fog.position.x>wall2.position.x){
					fog.position = new Vector3(wall1.position.x,fog.position.y,fog.position.z);
				}
			}
		}
	}
}
