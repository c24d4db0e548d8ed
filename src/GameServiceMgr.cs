using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameServiceMgr : SingletonBehaviour<GameServiceMgr>
{
    static readonly string clientId = "YOUR_CLIENT_ID";

    public bool loggedIn = false;
    public bool authenticating = false;
    bool _dontAuthenticateOnStart = false;
    bool dontAuthenticateOnStart
    {
        get { return _dontAuthenticateOnStart; }
        set
        {
            _dontAuthenticateOnStart = value;
            PlayerPrefs.SetInt("GPGDontAuthenticate", value ? 1 : 0);
        }
    }
    bool userTriedToAuthenticate = false;

    void Awake()
    {
        _dontAuthenticateOnStart = PlayerPrefs.GetInt("GPGDontAuthenticate", 0) == 0 ? false : true;
    }

    public void AuthenticateOnStart()
    {
    }

    public void Authenticate()
    {
        userTriedToAuthenticate = true;

        authenticating = true;
    }

    /// <summary>
    /// Event raised when Google Play services fails to authenticate the user.
    /// </summary>
	/// <param name="error">Error message</param>
    void OnAuthenticationFailedEvent(string error)
    {
        if (SingletonBehaviour<DebugManager>.instance.gpgDebug)
            Debug.Log("GPG Authentication Failed: " + error);
        authenticating = false;
        dontAuthenticateOnStart = true;
    }

    /// <summary>
    /// Event raised when Google Play services authenticates the user successfully.
    /// </summary>
	/// <param name="userId">The player id of the authenticated user</param>
    void OnAuthenticationSucceededEvent(string userId)
    {
        if (SingletonBehaviour<DebugManager>.instance.gpgDebug)
            Debug.Log("GPG Authentication succeeded");
        loggedIn = true;
        authenticating = false;
        if (userTriedToAuthenticate)
        {
            dontAuthenticateOnStart = false;
            userTriedToAuthenticate = false;
        }
    }

    /// <summary>
    /// Event raised when the user is signed out.
    /// </summary>
    void OnUserSignedOut()
    {
        if (SingletonBehaviour<DebugManager>.instance.gpgDebug)
            Debug.Log("GPG user signed out");
        loggedIn = false;
    }
}
