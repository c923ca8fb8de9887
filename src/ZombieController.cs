using UnityEngine;
using System.Collections;

/// <summary>
/// On the root of each zombie prefab (tag Enemy, layer 9, a collider). It walks toward the player,
/// attacks within reach (the attack clip's event calls ZombieAttack.Attack on the model), takes
/// damage and, when killed, pays its money and goes back to the pool after its dead clip.
/// </summary>
public class ZombieController : MonoBehaviour {

	public float maxHealth = 100f;
	public float bossHealth = 1000f;
	public float speed = 1f;
	// ZombieAttack only hits within 1.5 on x, so this should not be larger.
	public float attackRange = 1.2f;
	public int money = 10;
	// Attack damage in endless mode, handed to ZombieAttack.
	public float endlessDamage = 10f;

	private float health;
	private bool isBoss;
	private bool dead;
	private bool over;
	private bool frozen;
	private Vector3 normalScale;

	private Transform player;
	private Animation anim;
	private GameDataManager gameDataManager;
	private GameLogic gameLogic;

	// Awake, because the pool sends ResetStatus before the first Start.
	void Awake () {
		player = GameObject.FindWithTag("Player").transform;
		anim = GetComponentInChildren<Animation>();
		gameDataManager = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		gameLogic = GameObject.Find("Pool").GetComponent<GameLogic>();
		normalScale = transform.localScale;
	}

	void ResetStatus (bool boss) {
		isBoss = boss;
		if (isBoss) {
			// GameLogic has already made the boss bigger.
			health = bossHealth;
			PlayerController.isBossKilled = false;
		} else {
			// A copy that was a boss before comes back at its own size.
			transform.localScale = normalScale;
			health = maxHealth;
		}
		if (gameDataManager.gameData.endLessScene) {
			BroadcastMessage("EnemyDamage", endlessDamage);
		}
		collider.enabled = true;
		anim.enabled = true;
		dead = false;
		over = false;
		frozen = false;
	}

	void Update () {
		if (dead || over || frozen) {
			return;
		}
		float dx = player.position.x - transform.position.x;
		// Face the player the way the player's own scale works: x scale positive looks toward -x.
		float side = dx < 0f ? 1f : -1f;
		transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) * side, transform.localScale.y, transform.localScale.z);

		if (Mathf.Abs(dx) > attackRange) {
			transform.position += new Vector3(Mathf.Sign(dx) * speed * Time.deltaTime, 0f, 0f);
			anim.CrossFade("walk");
		} else if (!anim.IsPlaying("attack")) {
			anim.Play("attack");
		}
	}

	void ApplyDamage (float damage) {
		if (dead) {
			return;
		}
		health -= damage;
		if (health <= 0f) {
			StartCoroutine(Die());
		}
	}

	IEnumerator Die () {
		dead = true;
		collider.enabled = false;
		// A frozen zombie still plays its dead clip.
		anim.enabled = true;
		anim.Play("dead");
		player.SendMessage("GetMoney", money);
		gameLogic.RemoveEnemy();
		if (isBoss) {
			PlayerController.isBossKilled = true;
		}
		yield return new WaitForSeconds(anim["dead"].length);
		// Back to the pool.
		gameObject.SetActive(false);
	}

	void GameisOVer (bool isOver) {
		over = isOver;
		if (over) {
			anim.Stop();
		}
	}

	// The Animation is disabled too, so no attack event fires while frozen.
	void EnableChronosphere () {
		frozen = true;
		anim.enabled = false;
	}

	void DisableChronosphere () {
		frozen = false;
		anim.enabled = true;
	}
}
