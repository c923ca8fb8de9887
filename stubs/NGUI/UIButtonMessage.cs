// Stand-in for NGUI's UIButtonMessage: on OnClick (what NGUI's camera sends to a tapped button;
// a test sends it with button.SendMessage("OnClick")) it sends functionName to target, or to its
// own object when target is empty, with the button as the argument. Nothing is drawn.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour {
	public GameObject target;
	public string functionName;
	// Kept so the scripts can set it (the fire button repeats while held); presses are not simulated.
	public bool repeat;

	void OnClick () {
		if (enabled) Send();
	}

	void Send () {
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject receiver = target ? target : gameObject;
		receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
