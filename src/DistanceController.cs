using UnityEngine;

/// <summary>
/// Shows a six-digit sprite counter: distance run so far in endless scenes, otherwise distance left
/// to the target. It must sit on the same object as the PlayerController.
/// </summary>
public class DistanceController : MonoBehaviour {
	//	reference to the object/player script; it actually holds the distance that has been travelled so far
	private PlayerController playerController;
	
	//	a reference to the gameDataManager
	private GameDataManager gameDataManager;
	/// <summary>
	/// Last value drawn; the display is rebuilt only when this changes, so sprites are not
	/// reassigned every frame.
	/// </summary>
	private int dis;

	public UISprite digit1;
	public UISprite digit2;
	public UISprite digit3;
	public UISprite digit4;
	public UISprite digit5;
	public UISprite digit6;
	
	// Use this for initialization
	private void Start()
	{
		playerController = GetComponent<PlayerController>();
		
		// Needs an object tagged "GameDataManager" in the scene, or Start fails.
		gameDataManager = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		
		// Draws once at startup so the digits reflect 0 before the first change is seen.
		UpdateDistanceDisplay();
		
		return;
	}
	
	//	use lateUpdate to make sure that the display always gets updated after the object/player has moved (deal with the update order problem)
	private void LateUpdate()
	{
		if (gameDataManager.gameData.endLessScene)
		{
			if (dis != playerController.currentDistance)
			{
				dis = playerController.currentDistance;
				UpdateDistanceDisplay();
			}
		}
		else
		{
			//	get the distance that is left to the target
			if (dis != playerController.objectDistance - playerController.currentDistance)
			{
				// Distance left, e.g. objectDistance 1500 and currentDistance 420 give 1080.
				dis = playerController.objectDistance - playerController.currentDistance;
				UpdateDistanceDisplay();
			}
		}
		return;
	}
	
	//	display the distance
	private void UpdateDistanceDisplay()
	{
		int theHighestDigit = -1;
		int theVeryHighDigit = -1;
		int theHighDigit = -1;
		int theMiddleDigit = -1;
		int theLowDigit = -1;
		int theLowestDigit = -1;
		
		// Digits are peeled off from the right by integer division, e.g. 4072 gives 2, 7, 0, 4 for
		// digit1 to digit4. digit5 and digit6 stay at -1 and are hidden.
		int remainder = dis;
		
		//	if the distance is between 100000 and 999999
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
			theVeryHighDigit = remainder;
		}
		else if (remainder >= 1000 && remainder <= 9999)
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
			theHighDigit = remainder;
		}
		else if (remainder >= 100 && remainder <= 999)
		{
			// 	get the digit of the 1st postion
			theLowestDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 2nd postion
			theLowDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 3rd postion
			theMiddleDigit = remainder;
		}
		else if (remainder >= 10 && remainder <= 99)
		{
			// 	get the digit of the 1st postion
			theLowestDigit = remainder - Mathf.FloorToInt(remainder/10) * 10;
			remainder = Mathf.FloorToInt(remainder/10);
			
			//	get the digit of the 2nd postion
			theLowDigit = remainder;
		}
		else if (remainder >= 0 && remainder <= 9)
		{
			// 	get the digit of the 1st postion
			theLowestDigit = remainder;
		}
		
		//	update the display
		if (theLowestDigit >= 0)
		{
			// digit1 holds the ones place and is shown for any value from 0 to 999999. Higher
			// places are hidden when they are -1, so no leading zeros appear.
			digit1.enabled = true;
			
			// Sprite names are "M" plus one digit, so the atlas needs sprites "M0" to "M9".
			digit1.spriteName = "M" + theLowestDigit.ToString();
			digit1.MakePixelPerfect();
		}
		if (theLowDigit >= 0)
		{
			digit2.enabled = true;
			
			digit2.spriteName = "M" + theLowDigit.ToString();
			digit2.MakePixelPerfect();
		}
		else
		{
			digit2.enabled = false;
		}
		if (theMiddleDigit >= 0)
		{
			digit3.enabled = true;
			
			digit3.spriteName = "M" + theMiddleDigit.ToString();
			digit3.MakePixelPerfect();
		}
		else
		{
			digit3.enabled = false;
		}
		if (theHighDigit >= 0)
		{
			digit4.enabled = true;
			
			digit4.spriteName = "M" + theHighDigit.ToString();
			digit4.MakePixelPerfect();
		}
		else
		{
			digit4.enabled = false;
		}
		if (theVeryHighDigit >= 0)
		{
			digit5.enabled = true;
			
			digit5.spriteName = "M" + theVeryHighDigit.ToString();
			digit5.MakePixelPerfect();
		}
		else
		{
			digit5.enabled = false;
		}
		if (theHighestDigit >= 0)
		{
			digit6.enabled = true;
			
			digit6.spriteName = "M" + theHighestDigit.ToString();
			digit6.MakePixelPerfect();
		}
		else
		{
			digit6.enabled = false;
		}
		
		return;
	}
}
