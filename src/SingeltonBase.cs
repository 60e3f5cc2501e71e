using UnityEngine;

/// <summary>
/// Gives each manager one instance: the T in the scene, else a new GameObject with a T added.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour {
	public static T Instance {
		get {
			T instance = FindObjectOfType<T> ();
			if (instance == null) {
				instance = new GameObject (typeof (T).Name).AddComponent<T> ();
			}
			return instance;
		}
	}
}
