/*
 * Called by an animation event, Attack hurts the player only when their x positions differ by at
 * most 1.5, after playing the sound through the parent's audio source. Damage is the value last
 * given to EnemyDamage in an endless scene, or else the event's string parameter.
 */
using UnityEngine;

public class ZombieAttack : MonoBehaviour
{
	/// <summary>
	/// 公开 获得对象的Transform属性
	/// </summary>
	[HideInInspector]
	public Transform playerTransform;
	[HideInInspector]
	public Transform thisTransform;
	/// <summary>
	/// 攻击音频
	/// </summary>
	public AudioClip attackAudio;
	/// <summary>
	/// 攻击伤害 
	/// </summary>
	float damageAI;
	GameDataManager gameDataManager;
	bool isEndLessScene;
	void Start()
	{
		//获得对象的Transform属性
		playerTransform = GameObject.FindWithTag("Player").transform;
		gameDataManager=GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		isEndLessScene=gameDataManager.gameData.endLessScene;
		thisTransform = transform;
	}


	void Attack(AnimationEvent animEvent)
	{
		//距离判断
		if (Mathf.Abs(thisTransform.position.x - playerTransform.position.x) <= 1.5f)
		{
			//播放音频
			thisTransform.parent.audio.PlayOneShot(attackAudio);
			
			float tempHarmNumber;
			if(isEndLessScene)
			{
				// Stays 0 until EnemyDamage is called.
				tempHarmNumber=damageAI;
			}
			else
			{
				// Throws if the string is not a number.
				tempHarmNumber=float.Parse(animEvent.stringParameter);
			}
			//对玩家造成伤害
			playerTransform.SendMessage("ApplyDamage", tempHarmNumber, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void EnemyDamage(float damage)
	{
		//获得敌人的伤害值
		damageAI = damage;
	}
}
