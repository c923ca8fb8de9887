using UnityEngine;
using System.Collections;

/// <summary>
/// Fades a color in and out over scaled time, around a level load or on the current level. It lives
/// on its own object, kept through the load, and removes itself when done. Nothing is drawn:
/// fadeColor holds the color and its alpha.
/// </summary>
public class LevelLoadFade : MonoBehaviour {

	public Color fadeColor;

	public static void FadeAndLoadLevel (string level, Color color, float fadeLength) {
		LevelLoadFade fade = CreateFade(color);
		fade.StartCoroutine(fade.DoFade(level, fadeLength, true));
	}

	public static void FadeCurrentLevel (Color color, float fadeLength) {
		LevelLoadFade fade = CreateFade(color);
		fade.StartCoroutine(fade.DoFade(null, fadeLength, false));
	}

	private static LevelLoadFade CreateFade (Color color) {
		GameObject fadeObject = new GameObject("Fade");
		DontDestroyOnLoad(fadeObject);
		LevelLoadFade fade = fadeObject.AddComponent<LevelLoadFade>();
		fade.fadeColor = new Color(color.r, color.g, color.b, 0f);
		return fade;
	}

	private IEnumerator DoFade (string level, float fadeLength, bool load) {
		// Fade out: alpha 0 to 1.
		float time = 0f;
		while (time < fadeLength) {
			fadeColor.a = time / fadeLength;
			yield return null;
			time += Time.deltaTime;
		}
		fadeColor.a = 1f;

		if (load) {
			Application.LoadLevel(level);
			// The load happens at the end of this frame.
			yield return null;
		}

		// Fade in: alpha 1 to 0.
		time = 0f;
		while (time < fadeLength) {
			fadeColor.a = 1f - time / fadeLength;
			yield return null;
			time += Time.deltaTime;
		}
		fadeColor.a = 0f;

		Destroy(gameObject);
	}
}
