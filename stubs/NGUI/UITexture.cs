// Stand-in for NGUI's UITexture: it keeps the texture and the tint (white at first) so that
// code and tests can read them. Nothing is drawn.
using UnityEngine;

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
	public Color color = Color.white;
}
