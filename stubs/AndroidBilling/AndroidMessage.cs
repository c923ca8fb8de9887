// Stand-in for the Android billing plug-in's message dialog: Create(title, message) logs the
// dialog with Debug.Log and keeps it as AndroidMessage.last (on a GameObject kept through scene
// loads, so a fresh world starts with none). Nothing is shown.
using UnityEngine;

public class AndroidMessage : MonoBehaviour {
	public string title;
	public string message;

	static AndroidMessage _last;

	// The last dialog made, or null when there is none in this world.
	public static AndroidMessage last {
		get { return _last ? _last : null; }
	}

	public static AndroidMessage Create (string title, string message) {
		if (last) Destroy(_last.gameObject);
		GameObject go = new GameObject("AndroidMessage");
		DontDestroyOnLoad(go);
		AndroidMessage dialog = go.AddComponent<AndroidMessage>();
		dialog.title = title;
		dialog.message = message;
		_last = dialog;
		Debug.Log("Android dialog (stand-in, not shown): " + title + ": " + message);
		return dialog;
	}
}
