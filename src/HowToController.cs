/*
 * Runs the tutorial as a sequence of named animation clips. NextTip steps through them. After the
 * last clip it marks the tutorial as played, saves, and loads either the menu or the weapon
 * loading scene, depending on the stored TutorialBackToMenu value.
 */
using System.Collections;
using UnityEngine;

public class HowToController : MonoBehaviour
{

	private void Awake()
	{
		base.StartCoroutine(this.EnableControl());
	}

	private IEnumerator EnableControl()
	{
		yield return new WaitForSeconds(1f);
	}

	private void Start()
	{
		this.gameDataManager = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		this.TutorialBackToMenu = this.gameDataManager.gameData.TutorialBackToMenu;
		this.animationTarget = base.animation;
		this.tipNames = new string[]
		{
			"tip01",
			"tip02",
			"tip03",
			"tip04",
			"tip05",
			"tip06",
			"tip07",
			"tip08",
			"tip10",
			"tip11",
			"end"
		};
		for (int i = 0; i < this.tipNames.Length; i++)
		{
			// All clips share layer 0, so playing one replaces the one before it.
			base.animation[this.tipNames[i]].layer = 0;
		}
	}

	private void NextTip()
	{
		// The first call moves from index 0 to 1 and plays tip02. With 11 names, the eleventh call
		// ends the tutorial.
		this.tipIndex++;
		if (this.tipIndex >= this.tipNames.Length)
		{
			this.gameDataManager.gameData.TutorialPlayed = 1;
			if (this.TutorialBackToMenu == 1)
			{
				Application.LoadLevel("MenuScene");
			}
			else
			{
				Application.LoadLevel("WeaponSceneLoading");
			}
			this.gameDataManager.Save();
		}
		else
		{
			this.animationTarget.Play(this.tipNames[this.tipIndex]);
		}
	}

	private Animation animationTarget;

	private GameDataManager gameDataManager;

	private int tipIndex;

	private string[] tipNames;

	private int TutorialBackToMenu;
}
