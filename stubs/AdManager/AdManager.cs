// Stand-in for the ad manager plug-in: AdManager.Instance is the one manager (made on a
// DontDestroyOnLoad GameObject when there is none, anew in a fresh world). It keeps whether ads
// are on and records, while they are on, what would have been shown ("360 banner", "smart wall"),
// and logs it. No ad is requested or shown.
using UnityEngine;
using System.Collections.Generic;

public class AdManager : MonoBehaviour {
	public bool adEnabled = true;
	public List<string> shown = new List<string>();

	static AdManager _instance;

	public static AdManager Instance {
		get {
			if (!_instance) {
				GameObject go = new GameObject("AdManager");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<AdManager>();
			}
			return _instance;
		}
	}

	public void EnableAd () {
		adEnabled = true;
		Debug.Log("AdManager (stand-in): ads on");
	}

	public void DisableAd () {
		adEnabled = false;
		Debug.Log("AdManager (stand-in): ads off");
	}

	public void ShowSmartWall () {
		Show("smart wall");
	}

	public void Request360Banner () {
		Show("360 banner");
	}

	void Show (string ad) {
		if (!adEnabled) {
			Debug.Log("AdManager (stand-in): ads are off, no " + ad);
			return;
		}
		shown.Add(ad);
		Debug.Log("AdManager (stand-in, nothing shown): " + ad);
	}
}
