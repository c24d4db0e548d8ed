/*
 * Keeps a single background-sound object alive across scene loads. Any later copy destroys its own
 * GameObject in Awake.
 */
using UnityEngine;

public class SoundBackGround : MonoBehaviour {

    public static SoundBackGround Instance { get { return instance; } }
    static SoundBackGround instance = null;
    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }

        DontDestroyOnLoad(gameObject);
    }
}
