/*
 * Runs the coin shop. Start finds the tagged GameDataManager and the GoogleIAP component on this
 * object. It plays an intro that pops the coin balance into view, shows one-time notices, wires
 * each buy button to BuyButtonHandler, and initializes GoogleIAP. A click maps the button's name
 * to one of five SKUs and starts a purchase. On success, the coin count read from the SKU is
 * added, shown, saved and reported, and ads are disabled the first time.
 */
using UnityEngine;
using System.Collections;

public class ShopScene : MonoBehaviour {
	/// <summary>
	/// Set by BuyButtonHandler and cleared after every purchase attempt.
	/// </summary>
	private string currentSKU = string.Empty;

	
	public GameObject shopAnim;
	public GameObject gold;
	public Music music;
	public AudioSource btSource;

	public UISprite[] moneyUIsprite;

	public GameObject[] buyButtons;
	public GameObject notice;
	
	
	
	private GoogleIAP googleiap;
	private GameDataManager gameDataManager;
	private int money;
	private string[] skuArray;
	
	
	public GameObject loadingtext;
	
	
	
	

	void Start (){
		gameDataManager = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		googleiap = transform.GetComponent<GoogleIAP>();
		
		money = gameDataManager.gameData.money;
		
		music.Play();
		shopAnim.SetActive(false);
		gold.SetActive(false);
		StartCoroutine(ShopAnim());
		
		// Only the presence of these keys is checked. The coin notice shows until GetFreeCoin
		// creates coinNotice, and the ShopTip message appears once because its key is created
		// here.
		if(!PlayerPrefs.HasKey("coinNotice"))
		{
			notice.SetActive(true);
		}
		
		
		if(!PlayerPrefs.HasKey("ShopTip"))
		{
			PlayerPrefs.SetString("ShopTip", string.Empty);
			AndroidMessage.Create("Remove Ads", "Remove all Ads by purchasing any Coins.");
		}
		

		
		// Order matters, because the number in a button's name indexes this array.
		skuArray = new string[] {
			GoogleIAP.SKU_ITEMCOIN_ONE,
			GoogleIAP.SKU_ITEMCOIN_TWO,
			GoogleIAP.SKU_ITEMCOIN_THREE,
			GoogleIAP.SKU_ITEMCOIN_FOUR,
			GoogleIAP.SKU_ITEM_COIN_FIVE
		};
		

			for (int index = 0; index < buyButtons.Length; index++)
			{
				UIEventListener.Get(buyButtons[index]).onClick = BuyButtonHandler;
			}
		
		
	
		
		googleiap.Init();
	}
	
	
	
	
	
	IEnumerator ShopAnim(){
		// The gold appears almost invisible, then after 0.5 s grows to 2.5 times size and settles
		// at 2 times.
		gold.transform.localScale = Vector3.one * 0.001f;
		shopAnim.SetActive(true);
		shopAnim.animation.Play();
		yield return new WaitForSeconds(0.5f);
		MoneyDisplay(moneyUIsprite, money,"D");
		gold.SetActive(true);
		iTween.ScaleTo(gold, Vector3.one*2.5f, 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(gold, Vector3.one*2f, 0.2f);
	}
	
	private void LoadingIIAnB(string message) {
		// Any message other than yesloading hides the loading text.
		switch(message) {
		case "yesloading" :
			loadingtext.SetActive(true);
			break;
		case "noloading" :
			loadingtext.SetActive(false);
			break;
		default :
			loadingtext.SetActive(false);
			break;
		}
	}
	
	
	
	
	
	/**
	 * Buy an item
	 */
	private void BuyButtonHandler(GameObject go)
	{
		// The name's characters from position 10 onward must form an integer below skuArray's
		// length, or Parse or the array access throws.
		int index = int.Parse(go.name.Substring(10));
		Debug.Log("Index: " + index);
		
		currentSKU = skuArray[index];
		Debug.Log("sku: " + currentSKU);
		VISAPurchaseHandler();
	}
	
	/**
	 * Visa purchase handler
	 */
	private void VISAPurchaseHandler()
	{
		Debug.Log("VISA Purchase");

		
		// An empty SKU only logs an error, and no purchase or analytics call is made.
		if (currentSKU != string.Empty)
		{
			googleiap.Purchase(currentSKU);
			GameAnalysis.VISAPurchaseStart(currentSKU);
		}
		else
		{
			Debug.LogError("Current SKU Error  --VISAPurchaseHandler");
		}
		
		currentSKU = string.Empty;
	}
	
	private void VISAConsumptionCommodity(string SKU)
	{
		// The coin amount is the integer formed by the SKU's characters from position 16 onward.
		// It is displayed and saved before the message and analytics calls.
		string CoinNum = SKU.Substring(16);
		
		int num = int.Parse(CoinNum);
		Debug.Log("Coin Num: " + num);
		
		money = money + num;
		
		
		MoneyDisplay(moneyUIsprite, money, "D");
		gameDataManager.gameData.money = money;
		gameDataManager.Save();
		
	
		
		
		string msg = string.Format("Congratulations, you get {0} coins ^_^!", num);
		AndroidMessage.Create("Purchase Successed", msg);
		
		GameAnalysis.GamePurchaseEnd(num,1);
		GameAnalysis.PayCoin(num);
		
		
	}
	
	
	private void AdHandler()
	{
		// Ads are disabled only on the first purchase; later ones find the Aha key.
		if(!PlayerPrefs.HasKey("Aha"))
		{
			PlayerPrefs.SetString("Aha", string.Empty);
			AdManager.Instance.DisableAd();
		}
	}
	
	/**
	 * Visa purchase succeed handler
	 */
	private void VISAPurchaseSuccessHandler(string SKU)
	{
		VISAConsumptionCommodity(SKU);
		AdHandler();
	}
	
	/**
	 * Purchase failed handler
	 */
	private void PurchaseFailedHandler()
	{
		Debug.Log("I'm sorry,purchase fail!");
	}
	
	
	
	
	
	private void GetFreeCoin()
	{
		// Creating coinNotice stops Start from showing the notice on later visits.
		if(!PlayerPrefs.HasKey("coinNotice"))
		{
			PlayerPrefs.SetString("coinNotice", string.Empty);
		}
		notice.SetActive(false);
		PointsEventHandler.Instance.ShowOfferWall();
	}
	
	void BackMenu (){
		btSource.Play();
		LevelLoadFade.FadeAndLoadLevel("MenuScene", Color.black, 0.2f);
	}

	

	
	/// <summary>
	/// Splits money into decimal digits shown in the six uisprite entries, named spritePrefix plus
	/// the digit. The leading digit always goes to index 5, and lower digits fill toward index 0.
	/// Slots beyond the number's length are disabled.
	/// </summary>
	public void MoneyDisplay(UISprite[]uisprite, int money, string spritePrefix ) {
		int digit7 = -1;
		int digit6 = -1;
		int digit5 = -1;
		int digit4 = -1;
		int digit3 = -1;
		int digit2 = -1;
		
		int leftover = money;

		
		// A million or more is capped at 999999 so that six sprites suffice. A negative amount
		// matches no branch and disables every slot.
		if (leftover >= 1000000){
			leftover = 999999;
			
		}

		// Example with 1234: the 1000 to 9999 branch gives digit4 4, digit5 3, digit6 2 and digit7
		// 1. Slots 2 to 5 show these digits, and slots 0 and 1 stay disabled.
		if (leftover >= 100000 && leftover <= 999999) {
			// Each pair of lines takes the last digit as leftover minus ten times leftover/10,
			// then drops that digit. leftover/10 is already integer division, so FloorToInt leaves
			// it unchanged.
			digit2 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit3 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit4 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit5 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit6 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit7 =  leftover;

		} else if (leftover >= 10000 && leftover <= 99999) {
			digit3 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit4 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit5 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit6 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit7 =  leftover;
			


		} else if (leftover >= 1000 && leftover <= 9999) {
			digit4 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit5 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit6 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit7 =  leftover;
			


		} else if (leftover >= 100 && leftover <= 999) {
			digit5 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit6 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit7 =  leftover;
			


		} else if (leftover >= 10 && leftover <= 99) {
			digit6 =  leftover - (Mathf.FloorToInt(leftover/10))*10;
			leftover = Mathf.FloorToInt(leftover/10);
			
			digit7 =  leftover;

		} else if (leftover >= 0 && leftover <= 9) {
			digit7 =  leftover;
			


		}


			// A digit still at -1 marks an unused position.
			if(digit2 >= 0) {
				uisprite[0].enabled = true;
				uisprite[0].spriteName = spritePrefix + digit2.ToString();
				uisprite[0].MakePixelPerfect();
			} else {
				uisprite[0].enabled = false;
			}
			
			
			if(digit3 >= 0) {
				uisprite[1].enabled = true; 
				uisprite[1].spriteName = spritePrefix + digit3.ToString();
				uisprite[1].MakePixelPerfect();
			} else {
				uisprite[1].enabled = false;
			}
			
			
			if(digit4 >= 0) {
				uisprite[2].enabled = true; 
				uisprite[2].spriteName = spritePrefix + digit4.ToString();
				uisprite[2].MakePixelPerfect();
			} else {
				uisprite[2].enabled = false;
			}
			
			
			if(digit5 >= 0) {
				uisprite[3].enabled = true; 
				uisprite[3].spriteName = spritePrefix + digit5.ToString();
				uisprite[3].MakePixelPerfect();
			} else {
				uisprite[3].enabled = false;
			}
			
			
			if(digit6 >= 0) {
				uisprite[4].enabled = true; 
				uisprite[4].spriteName = spritePrefix + digit6.ToString();
				uisprite[4].MakePixelPerfect();
			} else {
				uisprite[4].enabled = false;
			}
			
			
			if(digit7 >= 0) {
				uisprite[5].enabled = true; 
				uisprite[5].spriteName = spritePrefix + digit7.ToString();
				uisprite[5].MakePixelPerfect();
			} else {
				uisprite[5].enabled = false;
			}
		}
	
	
}
