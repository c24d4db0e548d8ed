/*
 * Plays the splash scene. Start begins loading the main menu with activation held back. Update
 * advances a timer that swaps the visible texts and swings a light on a circle, and it lets the
 * menu in once the timer passes 4 and loading reaches 0.9.
 */
using UnityEngine;
using System.Collections;

public class SPLASH : MonoBehaviour {

    public static float progress = 0;

    public AsyncOperation loadOp;
    public Light light;
    public GameObject first_text;
    public GameObject second_text;
    public GameObject loading_text;

    private float time = -1;

    IEnumerator StartSync()
    {
        yield return new WaitForSeconds(1f);
        Debug.Log("StartSync Couroutine Started");
        loadOp = Application.LoadLevelAsync(LevelsManager.MainMenuName);
        loadOp.allowSceneActivation = false;
        Debug.Log("LoadLevelAsync Initiated");
        yield return loadOp;
    }

    void Awake(){
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Use this for initialization
    void Start () {
        time = 0;

        first_text.SetActive(true);
        second_text.SetActive(false);
        loading_text.SetActive(false);

        Time.timeScale = 1;
        
        Debug.Log("LoadLevelAsynchronic");
        StartCoroutine("StartSync");
    }

    // Update is called once per frame
    void Update () {

        // Dividing by 6 makes each stage last 12 real seconds. After 36 seconds no branch matches,
        // so the last state stays.
        time += Time.deltaTime / 6;


        if (time < 2f)
        {
            first_text.SetActive(true);
            second_text.SetActive(false);
            loading_text.SetActive(false);
        }
        else
        if (time < 4f)
        {
            first_text.SetActive(false);
            second_text.SetActive(true);
            loading_text.SetActive(false);
        }
        else
        if (time < 6f)
        {
            first_text.SetActive(false);
            second_text.SetActive(true);
            loading_text.SetActive(true);
        }

        Vector3 new_position = Vector3.up * 14;

        // The light moves on a circle of radius 15 around (0, 14, -15), starting at (0, 14, 0).
        // One lap takes about 2 timer units, roughly 12 seconds.
        new_position.x = -Mathf.Sin(time * 3.14f) * 15;
        new_position.z = Mathf.Cos(time * 3.14f) * 15 - 15;

        light.transform.position = new_position;

        if (time > 4 && loadOp != null)
        {
            // With activation disabled, Unity holds the load at 0.9, so this is the point where
            // the scene is ready. The value is also copied into the static progress field.
            if ((progress = loadOp.progress) >= 0.9f)
            {
                loadOp.allowSceneActivation = true;
				Debug.Log("progres LoadOp >= 0");                    
            }
        }
      

    }
}
