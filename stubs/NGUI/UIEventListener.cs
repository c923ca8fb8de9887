// Stand-in for NGUI's UIEventListener: Get(go) finds or adds the listener on a button, and on
// OnClick (a tap; in a test button.SendMessage("OnClick")) it calls onClick with that button.
// Nothing is drawn.
using UnityEngine;

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate (GameObject go);

	public VoidDelegate onClick;

	void OnClick () {
		if (onClick != null) onClick(gameObject);
	}

	public static UIEventListener Get (GameObject go) {
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (!listener) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
