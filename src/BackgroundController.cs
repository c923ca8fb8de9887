/*
 * Chooses and spawns one of four background wall prefabs by level, or at random in endless mode.
 * It sets the spacing step that goes with it. Each frame it leapfrogs the two wall markers so they
 * keep bracketing this object.
 */
using UnityEngine;

public class BackgroundController : MonoBehaviour {
	
	private Transform wall1;
	private Transform wall2;
	private Transform thisTransform;
	private float step;

	public bool howto;
	private GameDataManager gameDataManager;
	private int level;

	void Awake(){
		gameDataManager = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		// Levels repeat in blocks of twenty. Level 23 becomes 3, which picks the steelmaking wall
		// with step 18.
		level = gameDataManager.gameData.level%20;
		// In how-to mode no prefab is loaded and step stays 0.
		if(!howto)
				LoadBackGround();
	}
	/// <summary>
	/// LoadBackGround runs in Awake, so its prefab is already instantiated before Start looks up
	/// the wall tags.
	/// </summary>
	void Start () {
		thisTransform = this.transform;
		wall1 = GameObject.FindWithTag("wall1").transform;
		wall2 = GameObject.FindWithTag("wall2").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Crossing wall2 moves wall1 to wall2 and pushes wall2 one step further. For example,
		// walls at 0 and 18 with step 18 become 18 and 36. The second check does the same to the
		// left.
		if(thisTransform.position.x>wall2.position.x)
		{
			wall1.position = new Vector3(wall2.position.x,wall1.position.y,wall1.position.z);
			wall2.position += new Vector3(step,0,0);
		}
		if(thisTransform.position.x<wall1.position.x)
		{
			wall2.position = new Vector3(wall1.position.x,wall2.position.y,wall2.position.z);
			wall1.position += new Vector3(-step,0,0);
		}
	}
	private void LoadBackGround(){
		if(!gameDataManager.gameData.endLessScene){
			if(level>=0&&level<=4){
				Instantiate(Resources.Load("BackGround/SteelmakingSceneWall",typeof(GameObject)));
				step=18.0f;
			}else if(level>=5&&level<=9){
				Instantiate(Resources.Load("BackGround/StarBattleSceneWall",typeof(GameObject)));
				step=20.0f;
			}else if(level>=10&&level<=14){
				Instantiate(Resources.Load("BackGround/RuinsSceneWall",typeof(GameObject)));
				step=35.9f;
			}else if(level>=15&&level<=19){
				Instantiate(Resources.Load("BackGround/AncientCastleSceneWall",typeof(GameObject)));
				step=36.0f;
			}
		}else{
			// Random.Range with int bounds excludes 4, so flag is 0 to 3, one per scene.
			int flag = Random.Range(0,4);
			switch(flag){
			case 0:
				Instantiate(Resources.Load("BackGround/SteelmakingSceneWall",typeof(GameObject)));
				step=18.0f;
				break;
			case 1:
				Instantiate(Resources.Load("BackGround/StarBattleSceneWall",typeof(GameObject)));
				step=20.0f;
				break;
			case 2:
				Instantiate(Resources.Load("BackGround/RuinsSceneWall",typeof(GameObject)));
				step=35.9f;
				break;
			case 3:
				Instantiate(Resources.Load("BackGround/AncientCastleSceneWall",typeof(GameObject)));
				step=36.0f;
				break;
			default:
				Instantiate(Resources.Load("BackGround/AncientCastleSceneWall",typeof(GameObject)));
				step=36.0f;
				break;
			}
		}
		
	}
	
}
