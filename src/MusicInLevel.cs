/*
 * Sets this object's AudioSource from MusicONOFF.music, and reruns whenever music is toggled.
 * level true means it plays only outside the main menu; in the other scene it returns disabled but
 * unmuted.
 */
using UnityEngine;

public class MusicInLevel : MonoBehaviour
{
	AudioSource audioSource;
	public bool level = true;
	
	// Use this for initialization
	
	void Start () 
	{
		MusicONOFF.TurnOnOf += OnEnable;
	}
	
	void OnDestroy()
	{
		MusicONOFF.TurnOnOf -= OnEnable;
	}

	void OnEnable ()
	{
		
		audioSource = GetComponent<AudioSource>();
		
		// Starts disabled, so the early returns below leave the source silent.
		audioSource.enabled = false;
		
		if (level)
		{
			if (LevelsManager.IsInMainMenu)
			{
				audioSource.mute = false;
				return;
			}
		}
		else
		{
			if (!LevelsManager.IsInMainMenu)
			{
				audioSource.mute = false;
				return;

			}
		}
		
		if (MusicONOFF.music)
		{
			audioSource.enabled = true; 
			audioSource.mute = false;
		}
		else
		{
			audioSource.enabled = false; 
			audioSource.mute = true;

		}

	}
	
	
}
