/*
 * A non-component holder that finds a scene instance of T on first access, logging an error and
 * returning null when none exists.
 */
using UnityEngine;

/// <summary>
/// Generic class of the Singleton Pattern
/// </summary>
public class SingletonConstrucotr<T> where T : MonoBehaviour {
	protected static T instance;
	public static T Instance {
		get {
			if(instance == null) {
				instance = (T) Object.FindObjectOfType(typeof(T));
				if (instance == null) {
					Debug.LogError("An instance of " + typeof(T) + " is needed in the scene, but there is none.");
				}
			}
			return instance;
		}
	}
}
