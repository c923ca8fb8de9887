using UnityEngine;

/// <summary>
/// Heat bar for one weapon icon. id is compared to the player's currentWeapon to decide which icon
/// is in use.
/// </summary>
public class IconController : MonoBehaviour {
	public int id;

	//	a reference to the player controller script
	private PlayerController playerScript;
	
	//	how fast is it going to cool down
	private float cooldownSpeed = 0.01f;
	[HideInInspector]
	public bool overheat;
	/// <summary>
	/// Time.time at which overheat ends; only meaningful while overheat is true.
	/// </summary>
	private float overheatRecoverTime;
	private float overheatDuration = 20.0f;
	
	private UISprite bar;
	private GameObject text;
	
	void Start ()
	{
		playerScript = GameObject.Find("Player").GetComponent<PlayerController>();
		
		// Find object / Get component
		if (transform.childCount > 0)
		{
			// Expects the first child to contain "Heat" and "Text" children. Icons without
			// children keep bar null, and every method then returns early.
			bar = transform.GetChild(0).FindChild("Heat").GetComponent<UISprite>();
			text = transform.GetChild(0).FindChild("Text").gameObject;
		}
		else
		{
			bar = null;
			text = null;
		}
	}
	void Update ()
	{
		if (!bar)
		{
			return;
		}

		if (overheat)
		{
			// Overheat lasts overheatDuration (20 s), then the bar empties fully and the player is
			// told to stop overheating.
			if (Time.time > overheatRecoverTime)
			{
				overheat = false;

				text.SetActive(overheat);
				
				bar.fillAmount = 0.0f;
				
				playerScript.OverheatOff();
			}
		}
		
		//	use a variable to show the weapon's heat level
		if (!overheat && id != playerScript.currentWeapon)
		{
			// Only the weapons not in use cool, at 0.01 fill per second, so a full bar takes 100 s
			// to drain.
			bar.fillAmount -= cooldownSpeed * Time.deltaTime;
		}
		
		return;
	}
	
	//	a method that increases the heat of the weapon, activate the overheat situation
	public void HeatUp(float heat)
	{
		if (!bar)
		{
			return;
		}

		//	if the weapon has already been in the overheat situation, no need to go any further
		if (overheat)
		{
			// While overheated, heat is ignored so the recover time is not pushed back.
			return;
		}
		
		// Heat is scaled by 15, e.g. heat 3 adds 0.2, so five such calls fill the bar.
		bar.fillAmount += heat/15.0f;
		
		if (bar.fillAmount >= 1.0f)
		{
			overheat = true;

			text.SetActive(overheat);
			
			//	setting the timer for the overheat mode recover
			overheatRecoverTime = Time.time + overheatDuration;
			
			playerScript.OverheatOn();
		}

		return;
	}
	
	public void ResetHeat ()
	{
		if (!bar)
		{
			return;
		}

		overheat = false;
		
		text.SetActive(overheat);
		
		bar.fillAmount = 0.0f;
		
		playerScript.OverheatOff();
		
		return;
	}
}
