/*
 * The shared settings object, kept across scene loads. The first instance to wake keeps it, and
 * any later copy is destroyed at once.
 */
using UnityEngine;

public class GlobalProperties : SingletonBehaviour<GlobalProperties>
{
    [HideInInspector]
    public string AppVersion;

	// Use this for initialization
	void Awake ()
    {
        if (!objectCreated)
        {
            objectCreated = true;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
	}

    /// <summary>
    /// Static, so the flag is shared by every instance and by every scene.
    /// </summary>
    private static bool objectCreated = false;
}
