// Stand-in for the Android billing plug-in's SA_Singleton: `instance` gives the one component of
// type T, made on a new GameObject named after T and kept with DontDestroyOnLoad when there is
// none (or when the old one was destroyed). Nothing is sent anywhere.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new() {
	static T _instance;

	public static T instance {
		get {
			if (!_instance) {
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<T>();
			}
			return _instance;
		}
	}
}
