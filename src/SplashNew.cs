/*
 * Shows the splash for three seconds, then hides the TTP elements, shows a progress bar and loads
 * the main menu asynchronously. Update copies the load progress into the bar's fill.
 */
using UnityEngine;
using UnityEngine.UI;
public class SplashNew : MonoBehaviour
{
    public AsyncOperation load;
    public GameObject bar;
    public GameObject TTPbutton;
    public GameObject TTP;
    public Image Bar;
    // Use this for initialization
    void Start () 
	{
        Invoke("SceneLoad", 3f);
    }
	
	// Update is called once per frame
	void Update () 
	{
        // load stays null during the three-second wait, so the bar is not touched until SceneLoad
        // runs.
        if (load != null && load.progress > 0)
            Bar.fillAmount = load.progress;

    }

	public void SceneLoad()
	{
        bar.SetActive(true);
        TTPbutton.SetActive(false);
        TTP.SetActive(false);
        load = Application.LoadLevelAsync(LevelsManager.MainMenuName);
    }
}
