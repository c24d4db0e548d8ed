/*
 * Handles the store rating screen. Star buttons set starsGiven and call assignStarTextures.
 * Touching this button either returns to the main menu, or marks the game as rated, opens the
 * app's Google Play page and names the analytics event by star count, and then runs the base touch
 * handling.
 */
using UnityEngine;

public class submitRatings : MenuButtonSWRVE
{
    public bool isHideBtn;
    public GameObject[] starsTextures;
    public Texture2D blackStarTexture;
    public Texture2D yellowStarTexture;
    [HideInInspector]
    public int starsGiven;
    /// <summary>
    /// Set in Awake, so RecordRatings writes to whichever instance woke most recently.
    /// </summary>
    public static submitRatings Instance;
	private string urlForGame = string.Empty;

    void Awake(){
        Instance = this;
        // Clears the rated flag every time this object wakes.
        PlayerPrefs.SetInt("isRatedGame", 0);
    }

    public override void OnTouch()
    {
		urlForGame = "https://play.google.com/store/apps/details?id="+Application.identifier;
        if (isHideBtn)
        {
            Application.LoadLevel(LevelsManager.MainMenuName);
            return;
        }

        // Four or five stars and fewer stars open the same store page; only the event name
        // differs.
        if (starsGiven >= 4)
        {
            PlayerPrefs.SetInt("isRatedGame", 1);
			Application.OpenURL(urlForGame);

            SWRVE_NamedEvent = "SubmittedFeedBack";
        }
        else
        {
            PlayerPrefs.SetInt("isRatedGame", 1);
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
            SWRVE_NamedEvent = "ui.gameplay.Rated3StarsOrLess";
        }
        
        base.OnTouch();
    }

    /// <summary>
    /// Colours the first starsGiven stars yellow and the rest black. For example, 3 stars with 5
    /// objects makes indices 0–2 yellow and 3–4 black. A starsGiven above the array length throws.
    /// </summary>
    public void assignStarTextures()
    {
        for (int i = 0; i < starsGiven; i++)
        {
            starsTextures[i].GetComponent<Renderer>().material.mainTexture = yellowStarTexture;
        }
        if (starsGiven < 5)
        {
            for (int i = starsGiven; i < starsTextures.Length; i++)
            {
                starsTextures[i].GetComponent<Renderer>().material.mainTexture = blackStarTexture;
            }
        }

    }
}
