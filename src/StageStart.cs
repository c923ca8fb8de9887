/*
 * Plays the stage intro: a "stage" banner, the level number as one or two digit textures, then a
 * flash and a start animation. After that it unpauses the player. Endless scenes skip the digits.
 * When howto is set, nothing runs and the player's pause state is left alone.
 */
using UnityEngine;
using System.Collections;

public class StageStart : MonoBehaviour {
	public bool howto;
	public Animation startAnim;
	public SkinnedMeshRenderer startMesh;
	public Animation stageAnim;
	public SkinnedMeshRenderer stageMesh;
	public Animation flashAnim;
	public SkinnedMeshRenderer flashMesh;
	public Animation numberAnim1;
	public SkinnedMeshRenderer numberMesh1;
	public Animation numberAnim2;
	public SkinnedMeshRenderer numberMesh2;
	public Texture2D[] digits;
	public PlayerController playerScript;
	private GameDataManager gameDataManager;
	private bool isEndLessScene;

	// Use this for initialization
	void Start () {
		gameDataManager = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		isEndLessScene = gameDataManager.gameData.endLessScene;
		if(!howto){
			StartCoroutine(NewStage());			
		}

	}

	IEnumerator NewStage(){
		yield return new WaitForSeconds(0.3f);
        // The level is capped at 99, so two digits always fit. The digits array needs textures for
        // 0 to 9.
        int level = playerScript.level;
        if(level > 99)
        	level = 99;
		stageAnim.Play("start");
		yield return new WaitForSeconds(0.30f);
		if(!isEndLessScene){
			if(level >= 10){
				// Level 47 gives d1 = 4 and d2 = 7; levels below 10 use only the first mesh.
				int d1 = Mathf.FloorToInt(level/10);
				int d2 = level - d1 * 10;
				numberMesh1.enabled = true;
				numberMesh2.enabled = true;
				numberMesh1.material.mainTexture = digits[d1];
				numberMesh2.material.mainTexture = digits[d2];
				numberAnim1.Play("start");
				numberAnim2.Play("start");
			}else{
				numberMesh1.enabled = true;
				numberMesh1.material.mainTexture = digits[level];
				numberAnim1.Play("start");
			}
			
		}
		// The number stays on screen for 1.8 s before both the banner and the digits clear.
		yield return new WaitForSeconds(1.8f);
		stageAnim.Play("clear");
		stageMesh.enabled = false;
		if(!isEndLessScene){
			numberAnim1.Play("clear");
			numberMesh1.enabled = false;
			// The second digit is cleared only when it was shown, using the same level ≥ 10 test.
			if(level >= 10){
				numberAnim2.Play("clear");
				numberMesh2.enabled = false;
			}
		}
		yield return new WaitForSeconds(0.3f);
		flashAnim.Play("start");
		startAnim.Play("start");
		yield return new WaitForSeconds(1.5f);
		flashMesh.enabled = false;
		startMesh.enabled = false;
        // The whole sequence takes about 4.2 s of scaled time before the player is unpaused.
        playerScript.paused = false;
	}
}
