// Stand-in for the iTween plug-in: ScaleTo and AudioTo add an iTween component to the target that
// moves its local scale, or its AudioSource's volume, from where it is to the goal in a straight
// line over the time, in scaled time (Time.deltaTime), sets exactly the goal at the end and then
// removes itself. A newer tween of the same kind on the same object replaces the older one; a time
// of 0 sets the value at once. Values are only kept: nothing is drawn or heard.
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class iTween : MonoBehaviour {
	const string Scale = "scale";
	const string Audio = "audio";

	// The tweens that are running, so that a newer one can stop an older one of its kind.
	static List<iTween> running = new List<iTween>();

	string kind;
	float duration;
	float elapsed;
	bool stopped;
	Vector3 fromScale;
	Vector3 toScale;
	AudioSource source;
	float fromVolume;
	float toVolume;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void ScaleTo (GameObject target, Vector3 scale, float time) {
		StopKind(target, Scale);
		if (time <= 0f) {
			target.transform.localScale = scale;
			return;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = Scale;
		tween.duration = time;
		tween.fromScale = target.transform.localScale;
		tween.toScale = scale;
		running.Add(tween);
	}

	public static void AudioTo (GameObject target, Hashtable args) {
		AudioSource audioSource = target.GetComponent<AudioSource>();
		float volume = args.Contains("volume") ? System.Convert.ToSingle(args["volume"]) : audioSource.volume;
		float time = args.Contains("time") ? System.Convert.ToSingle(args["time"]) : 1f;
		StopKind(target, Audio);
		if (time <= 0f) {
			audioSource.volume = volume;
			return;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = Audio;
		tween.duration = time;
		tween.source = audioSource;
		tween.fromVolume = audioSource.volume;
		tween.toVolume = volume;
		running.Add(tween);
	}

	// Stops the running tweens of that kind on the target, and forgets the destroyed ones.
	static void StopKind (GameObject target, string kind) {
		for (int i = running.Count - 1; i >= 0; i--) {
			iTween tween = running[i];
			if (!tween) {
				running.RemoveAt(i);
			} else if (tween.kind == kind && tween.gameObject == target) {
				tween.Finish();
			}
		}
	}

	void Update () {
		if (stopped) return;
		elapsed += Time.deltaTime;
		if (elapsed >= duration) {
			Apply(1f);
			Finish();
		} else {
			Apply(elapsed / duration);
		}
	}

	void Apply (float t) {
		if (kind == Scale) {
			transform.localScale = t >= 1f ? toScale : Vector3.Lerp(fromScale, toScale, t);
		} else if (source) {
			source.volume = t >= 1f ? toVolume : fromVolume + (toVolume - fromVolume) * t;
		}
	}

	void Finish () {
		stopped = true;
		running.Remove(this);
		Destroy(this);
	}
}
