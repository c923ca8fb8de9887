using UnityEngine;

/// <summary>
/// Shows stored cash plus money gathered this stage on six sprite digits, and writes the total back
/// on save.
/// </summary>
public class MoneyDisplay : MonoBehaviour {
	//	a reference to the gameDataManager
	private GameDataManager gameDataManager;
	//	the latest stored cash value
	private int money;
	//	the money that the player has gathered on the stage
	private int stageMoney;
	
	public UISprite digit1;
	public UISprite digit2;
	public UISprite digit3;
	public UISprite digit4;
	public UISprite digit5;
	public UISprite digit6;
	
	public UISlider health;
	
	// Use this for initialization
	void Start ()
	{
		gameDataManager = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		
		// Assign the value
		money = gameDataManager.gameData.money;
		
		UpdateMoneyDisplay();
		
		return;
	}
	
	//	it will store the newly gathered money to the cash
	void SaveMoneyRecord()
	{
		// Add the newley gathered money with the reward
		gameDataManager.gameData.money = money + PassReward();
		
		gameDataManager.Save();
		
		// Disable the script
		enabled = false;
		
		return;
	}
	
	void SaveHalfMoneyRecord()
	{
		// Add half of the newly gathered money
		gameDataManager.gameData.money = money + Mathf.FloorToInt(0.5f * stageMoney);
		
		gameDataManager.Save();
		
		// Disable the script
		enabled = false;
		
		return;
	}
	
	//	a method that adds the money that the player has just gathered to the stageMoney
	void GetMoney(int theMoney)
	{
		// Stored cash stays untouched here; only the stage total grows until a save.
		stageMoney += theMoney;
		
		UpdateMoneyDisplay();
		return;
	}
	
	//	calculate the reward that the player is going to have if he can maintain a certain health. This method is called by the SaveMoneyRecord() only; after the player has arrived the destination distance
	private int PassReward()
	{
		// If the health slider is greater or equals to 60% and less or equals to 90%, add 10% of stageMoney
		if (health.sliderValue >= 0.6f && health.sliderValue <= 0.9f)
		{
			stageMoney += Mathf.FloorToInt(0.1f * stageMoney);
		}
		// If the health slider is greater that 90% and less than 100%, add 15% of stageMoney
		else if (health.sliderValue >= 0.9f && health.sliderValue < 1.0f)
		{
			stageMoney += Mathf.FloorToInt(0.15f * stageMoney);
		}
		// If the health slider is greater or equals to 100%, add 20% of stageMoney
		else if (health.sliderValue >= 1.0f)
		{
			stageMoney += Mathf.FloorToInt(0.2f * stageMoney);
		}
		
		return stageMoney;
	}
	
	
	private void RecoverClear()
	{
		// Assign the value
		money = gameDataManager.gameData.money;
		
		UpdateMoneyDisplay();
	}
	
	void UpdateMoneyDisplay()
	{
		int theHighestDigit = -1;
		int theVeryHighDigit = -1;
		int theHighDigit = -1;
		int theMiddleDigit = -1;
		int theLowDigit = -1;
		int theLowestDigit = -1;
		
		// The displayed total is capped at 999999, since only six digit sprites exist.
		int remainder = money + stageMoney;

		if (remainder >= 1000000)
		{
			remainder = 999999;
		}

		//	if the money is between 100000 and 999999
		if (remainder >= 100000 && remainder <= 999999)
		{
			// 	get the digit of the 1st postion
			theLowestDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 2nd postion
			theLowDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 3rd postion
			theMiddleDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 4th postion
			theHighDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 5th postion
			theVeryHighDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 6th postion
			theHighestDigit = remainder;
		}
		else if (remainder >= 10000 && remainder <= 99999)
		{
			// 	get the digit of the 1st postion
			theLowDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 2nd postion
			theMiddleDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 3rd postion
			theHighDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 4th postion
			theVeryHighDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 5th postion
			theHighestDigit = remainder;
		}
		else if (remainder >= 1000 && remainder <= 9999)
		{
			// 	get the digit of the 1st postion
			theMiddleDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 2nd postion
			theHighDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 3rd postion
			theVeryHighDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 4th postion
			theHighestDigit = remainder;
		}
		else if (remainder >= 100 && remainder <= 999)
		{
			// 	get the digit of the 1st postion
			theHighDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 2nd postion
			theVeryHighDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 3rd postion
			theHighestDigit = remainder;
		}
		else if (remainder >= 10 && remainder <= 99)
		{
			// 	get the digit of the 1st postion
			theVeryHighDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 2nd postion
			theHighestDigit = remainder;
		}
		else if (remainder >= 0 && remainder <= 9)
		{
			// 	get the digit of the 1st postion
			theHighestDigit = remainder;
		}
		
		//	update the display
		if (theLowestDigit >= 0)
		{
			digit1.enabled = true;
			// Money sprites use a separate "D0" to "D9" set.
			digit1.spriteName = "D" + theLowestDigit.ToString();
			digit1.MakePixelPerfect();
		}
		else
		{
			digit1.enabled = false;
		}
		if (theLowDigit >= 0)
		{
			digit2.enabled = true;
			
			digit2.spriteName = "D" + theLowDigit.ToString();
			digit2.MakePixelPerfect();
		}
		else
		{
			digit2.enabled = false;
		}
		if (theMiddleDigit >= 0)
		{
			digit3.enabled = true;
			
			digit3.spriteName = "D" + theMiddleDigit.ToString();
			digit3.MakePixelPerfect();
		}
		else
		{
			digit3.enabled = false;
		}
		if (theHighDigit >= 0)
		{
			digit4.enabled = true;
			
			digit4.spriteName = "D" + theHighDigit.ToString();
			digit4.MakePixelPerfect();
		}
		else
		{
			digit4.enabled = false;
		}
		if (theVeryHighDigit >= 0)
		{
			digit5.enabled = true;
			
			digit5.spriteName = "D" + theVeryHighDigit.ToString();
			digit5.MakePixelPerfect();
		}
		else
		{
			digit5.enabled = false;
		}
		if (theHighestDigit >= 0)
		{
			digit6.enabled = true;
			
			digit6.spriteName = "D" + theHighestDigit.ToString();
			digit6.MakePixelPerfect();
		}
		else
		{
			digit6.enabled = false;
		}
		
		return;
	}
}
