/*
 * Shows the three stored endless-mode distances on a results screen. Start reads the three scores
 * and hides their panels. HighestScore then plays the intro and pops in each panel 0.2 s apart.
 * When the first score beats the stored best distance, it saves that score as the new best and
 * shows the new-record marker. DistanceDisplay writes each score into six digit sprites.
 */
using System.Collections;
using UnityEngine;

public class HighestScoreScene : MonoBehaviour
{

	private void Start()
	{
		this.music.Play();
		this.gameDataManager = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		this.firstScore = this.gameDataManager.gameData.endLessSceneDistance0;
		this.secondScore = this.gameDataManager.gameData.endLessSceneDistance1;
		this.thirdScore = this.gameDataManager.gameData.endLessSceneDistance2;
		this.newRecord = this.highestAnim.transform.Find("newRecord");
		this.newRecord.gameObject.SetActive(false);
		this.firstRecord.SetActive(false);
		this.secondRecord.SetActive(false);
		this.thirdRecord.SetActive(false);
		base.StartCoroutine(this.HighestScore());
	}

	private IEnumerator HighestScore()
	{
		this.highestAnim.gameObject.SetActive(true);
		this.highestAnim.Play();
		yield return new WaitForSeconds(2f);
		base.StartCoroutine(this.FirstRecord());
		yield return new WaitForSeconds(0.2f);
		base.StartCoroutine(this.SecondRecord());
		yield return new WaitForSeconds(0.2f);
		base.StartCoroutine(this.ThirdRecord());
		// Only the first score is compared with the best. For example, a first score of 1200
		// against a stored 900 sets the best to 1200 and saves it.
		if (this.firstScore > this.gameDataManager.gameData.endLessSceneDistance)
		{
			this.gameDataManager.gameData.endLessSceneDistance = this.firstScore;
			this.gameDataManager.Save();
			this.newRecord.gameObject.SetActive(true);
			this.highestAnim.Play("highestscore");
		}
	}

	private void Update()
	{
	}

	private void BackMenuScene()
	{
		this.btSource.Play();
		LevelLoadFade.FadeAndLoadLevel("MenuScene", Color.black, 0.2f);
	}

	private IEnumerator FirstRecord()
	{
		// Starting near zero, the panel scales toward 1.5 over 0.5 s. After 0.1 s a second tween
		// toward 1 over 0.2 s is started.
		this.firstRecord.transform.localScale = Vector3.one * 0.001f;
		this.DistanceDisplay(this.firstSprite, this.firstScore,"D");
		this.firstRecord.SetActive(true);
		iTween.ScaleTo(this.firstRecord, Vector3.one * 1.5f, 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(this.firstRecord, Vector3.one, 0.2f);
	}

	private IEnumerator SecondRecord()
	{
		this.secondRecord.transform.localScale = Vector3.one * 0.001f;
		this.DistanceDisplay(this.secondSprite, this.secondScore,"M");
		this.secondRecord.SetActive(true);
		iTween.ScaleTo(this.secondRecord, Vector3.one * 1.5f, 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(this.secondRecord, Vector3.one, 0.2f);
	}

	private IEnumerator ThirdRecord()
	{
		this.thirdRecord.transform.localScale = Vector3.one * 0.001f;
		this.DistanceDisplay(this.thirdSprite, this.thirdScore,"M");
		this.thirdRecord.SetActive(true);
		iTween.ScaleTo(this.thirdRecord, Vector3.one * 1.5f, 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(this.thirdRecord, Vector3.one, 0.2f);
	}

	private void DistanceDisplay(UISprite[] uisprite, int distanceRecord,string spritePrefix)
	{
		// Slot 5 holds the leading digit, lower slots hold the following digits
		int[] digits = new int[] { -1, -1, -1, -1, -1, -1 };
		// Values outside 0..999999 leave every slot at -1, so all six sprites are hidden.
		if (distanceRecord >= 0 && distanceRecord <= 999999)
		{
			int remaining = distanceRecord;
			int digitCount = 1;
			while (remaining >= 10)
			{
				remaining /= 10;
				digitCount++;
			}
			remaining = distanceRecord;
			// For 305 there are 3 digits, so slots 3, 4 and 5 get 5, 0 and 3. The last digit lands
			// in the lowest used slot, and slots 0 to 2 stay -1.
			for (int slot = 6 - digitCount; slot < 6; slot++)
			{
				digits[slot] = remaining % 10;
				remaining /= 10;
			}
		}
		for (int i = 0; i < 6; i++)
		{
			if (digits[i] >= 0)
			{
				uisprite[i].enabled = true;
				// Sprite names join the prefix and the digit, for example M3 for a 3 with prefix
				// M.
				uisprite[i].spriteName = spritePrefix + digits[i].ToString();
				uisprite[i].MakePixelPerfect();
			}
			else
			{
				uisprite[i].enabled = false;
			}
		}
	}

	private GameDataManager gameDataManager;

	private int firstScore;

	private int secondScore;

	private int thirdScore;

	private Transform newRecord;

	public UISprite[] firstSprite;

	public UISprite[] secondSprite;

	public UISprite[] thirdSprite;

	public GameObject firstRecord;

	public GameObject secondRecord;

	public GameObject thirdRecord;

	public Music music;

	public AudioSource btSource;

	public Animation highestAnim;
}
