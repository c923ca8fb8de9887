// Stand-in for NGUI's UISlider: it keeps the value (clamped to 0..1, as NGUI does, and 1 at first)
// so that code and tests can read it. Nothing is drawn and no drag is simulated.
using UnityEngine;

public class UISlider : MonoBehaviour {
	float mValue = 1f;

	public float sliderValue {
		get { return mValue; }
		set {
			if (value < 0f) value = 0f;
			else if (value > 1f) value = 1f;
			mValue = value;
		}
	}
}
