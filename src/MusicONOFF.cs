/*
 * Holds the global music flag, loaded from PlayerPrefs key "music" with on as the default. Each
 * button touch flips the flag, reports it, refreshes the button, raises TurnOnOf and saves the
 * value.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicONOFF : MonoBehaviour
{

	public static bool music = false;

	public ButtonSwitcher button;

	public static System.Action TurnOnOf;

	void Awake()
	{
		
		music = PlayerPrefs.GetInt("music", 1) == 1 ? true : false;
		
	}

	void Init()
	{
		button.Change(music);

		// Listeners such as MusicInLevel reapply their audio state here.
		if (TurnOnOf != null)
		{
			TurnOnOf();
		}
	}

	void OnEnable()
	{
		button.OnTouched +=OnChange;
	}
	
	void OnDisable()
	{
		button.OnTouched -=OnChange;
	}
	
	// Use this for initialization
	void Start ()
	{
		Init();	
	}

	void OnChange()
	{
		music = !music;
		
		SWRVE_EventsManager.instance.Music(music);
		
		Init();
		
		PlayerPrefs.SetInt("music", music ? 1 :0);
	
	}
	
}
