/*
 * Builds the player's weapon loadout when the scene awakes. For each of four slots it reads a
 * resource name and creates the matching weapon model and icon button. In tutorial mode (howto)
 * the names are a fixed set; otherwise they are the saved slot1–slot4 values on the object tagged
 * GameDataManager. Each model goes under a Weapon0–Weapon3 child, each button under a
 * Weapon1Button–Weapon4Button object, and each button is wired to call SwitchWeapon1–SwitchWeapon4
 * on the Player object. WeaponSum ends up holding the number of filled slots.
 */
using UnityEngine;

public class InitiatePlayer : MonoBehaviour {
	private GameDataManager gameDataManager;
	private GameObject model1;
	private GameObject model2;
	private GameObject model3;
	private GameObject model4;
	private GameObject button1;
	private GameObject button2;
	private GameObject button3;
	private GameObject button4;
	public AudioSource sound;
	/// <summary>
	/// Being static, it keeps its value across scene loads, which is why Awake resets it before
	/// counting.
	/// </summary>
	public static int WeaponSum = 0;
	/// <summary>
	/// When set, saved slot data is ignored and the fixed tutorial weapons are used instead.
	/// </summary>
	public bool howto;

	void Awake () {
		gameDataManager = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		// Without this reset, reloading the scene would add to the previous count, e.g. three
		// weapons loaded twice would give 6.
		WeaponSum = 0;
		string path1;
		string path2;
		string path3;
		string path4;

		if (howto) {
			path1 = "DesertEagle";
			path2 = "AK47";
			path3 = "EagleEye";
			// An empty name fails the Length > 1 check below, so in tutorial mode the fourth slot
			// stays empty and WeaponSum ends at 3.
			path4 = "";
		} else {
			path1 = gameDataManager.gameData.slot1;
			path2 = gameDataManager.gameData.slot2;
			path3 = gameDataManager.gameData.slot3;
			path4 = gameDataManager.gameData.slot4;
		}
		PlayerController playerScript = GameObject.Find ("Player").GetComponent<PlayerController> ();
		// A name shorter than two characters marks an empty slot, so nothing is created and the
		// count is not raised. The three blocks below repeat this pattern for slots 2 to 4, each
		// with its own child, button and method names.
		if (path1.Length > 1) {
			WeaponSum++;
			model1 = Instantiate (Resources.Load ("PlayerModels/" + path1, typeof(GameObject)), transform.position, Quaternion.identity) as GameObject;
			// Slot 1 attaches under the child named Weapon0, so child indices run one below the
			// button and method numbers.
			model1.transform.parent = transform.FindChild ("Weapon0");
			// Setting the parent keeps the world position, so the local position is zeroed to snap
			// the model onto the anchor.
			model1.transform.localPosition = Vector3.zero;
			Transform Icon1transform = GameObject.Find ("Weapon1Button").transform;
			button1 = Instantiate (Resources.Load ("Icons2/" + path1, typeof(GameObject)), Icon1transform.position, Quaternion.identity) as GameObject;
			button1.transform.parent = Icon1transform;
			// Resetting the local scale makes the icon take its size from the button anchor rather
			// than from its own prefab.
			button1.transform.localScale = Vector3.one;
			button1.transform.localPosition = Vector3.zero;
		
			UIButtonMessage w1messageScript = button1.GetComponent<UIButtonMessage>();
			w1messageScript.target = playerScript.gameObject;
			// Clicking the icon sends this method name to the Player object, so the number here
			// must match the slot.
			w1messageScript.functionName ="SwitchWeapon1";
			IconController icon1Script = Icon1transform.GetComponent<IconController>();
			WeaponController weapon1Script = model1.GetComponent<WeaponController>();
			// The weapon is linked to the IconController on the button anchor, not to anything on
			// the spawned icon.
			weapon1Script.iconScript = icon1Script;
		}
		if (path2.Length > 1) {
			WeaponSum++;
			model2 = Instantiate (Resources.Load ("PlayerModels/" + path2, typeof(GameObject)), transform.position, Quaternion.identity) as GameObject;
			model2.transform.parent = transform.FindChild ("Weapon1");
			model2.transform.localPosition = Vector3.zero;
			Transform Icon2transform = GameObject.Find ("Weapon2Button").transform;
			button2 = Instantiate (Resources.Load ("Icons2/" + path2, typeof(GameObject)), Icon2transform.position, Quaternion.identity) as GameObject;
			button2.transform.parent = Icon2transform;
			button2.transform.localPosition = Vector3.zero;
			button2.transform.localScale = Vector3.one;

			UIButtonMessage w2messageScript = button2.GetComponent<UIButtonMessage>();
			w2messageScript.target = playerScript.gameObject;
			w2messageScript.functionName ="SwitchWeapon2";
			IconController icon2Script = Icon2transform.GetComponent<IconController>();
			WeaponController weapon2Script = model2.GetComponent<WeaponController>();
			weapon2Script.iconScript = icon2Script;
		}
		if (path3.Length > 1) {
			WeaponSum++;
			model3 = Instantiate (Resources.Load ("PlayerModels/" + path3, typeof(GameObject)), transform.position, Quaternion.identity) as GameObject;
			model3.transform.parent = transform.FindChild ("Weapon2");
			model3.transform.localPosition = Vector3.zero;
			Transform Icon3transform = GameObject.Find ("Weapon3Button").transform;
			button3 = Instantiate (Resources.Load ("Icons2/" + path3, typeof(GameObject)), Icon3transform.position, Quaternion.identity) as GameObject;
			button3.transform.parent = Icon3transform;
			button3.transform.localPosition = Vector3.zero;
			button3.transform.localScale = Vector3.one;

			UIButtonMessage w3messageScript = button3.GetComponent<UIButtonMessage>();
			w3messageScript.target = playerScript.gameObject;
			w3messageScript.functionName ="SwitchWeapon3";
			IconController icon3Script = Icon3transform.GetComponent<IconController>();
			WeaponController weapon3Script = model3.GetComponent<WeaponController>();
			weapon3Script.iconScript = icon3Script;
		}
		if (path4.Length > 1) {
			WeaponSum++;
			model4 = Instantiate (Resources.Load ("PlayerModels/" + path4, typeof(GameObject)), transform.position, Quaternion.identity) as GameObject;
			model4.transform.parent = transform.FindChild ("Weapon3");
			model4.transform.localPosition = Vector3.zero;
			Transform Icon4transform = GameObject.Find ("Weapon4Button").transform;
			button4 = Instantiate (Resources.Load ("Icons2/" + path4, typeof(GameObject)), Icon4transform.position, Quaternion.identity) as GameObject;
			button4.transform.parent = Icon4transform;
			button4.transform.localPosition = Vector3.zero;
			button4.transform.localScale = Vector3.one;

			UIButtonMessage w4messageScript = button4.GetComponent<UIButtonMessage>();
			w4messageScript.target = playerScript.gameObject;
			w4messageScript.functionName ="SwitchWeapon4";
			IconController icon4Script = Icon4transform.GetComponent<IconController>();
			WeaponController weapon4Script = model4.GetComponent<WeaponController>();
			weapon4Script.iconScript = icon4Script;
		}
	}
}
