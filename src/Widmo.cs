/*
 * Timed phantom button that survives only when GameSettings.phantomON is 1. Its first touch turns
 * the effect on; after that it shows the seconds left in a 30-second window and destroys itself
 * when the window runs out.
 */
using UnityEngine;

public class Widmo : MenuButton {

	public GameObject disabled;
	bool on = false;

	// Use this for initialization
	void Start () {
		text.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {
		if(on) {
			float time = 30.0f - (Time.time - SingletonBehaviour<PlayerManager>.instance.player.GetComponent<Parametrs>().last_timeWidmo);
			if(time > 0.0f) { 
				// F0 rounds the value, so 17.6 seconds left shows as 18.
				text.text = (30.0f - (Time.time - SingletonBehaviour<PlayerManager>.instance.player.GetComponent<Parametrs>().last_timeWidmo)).ToString("F0");
			}
			else {
				Destroy(gameObject);
			}
		}
	}

	public TextMesh text;

	public override void OnTouch() {
		if(!on) {
			SingletonBehaviour<PlayerManager>.instance.player.GetComponent<Parametrs>().TurnOnWidmo();
			text.text = (30.0f - (Time.time - SingletonBehaviour<PlayerManager>.instance.player.GetComponent<Parametrs>().last_timeWidmo)).ToString("F0");
			on = true;
		}
	}

	void Awake() {
		if(GameSettings.phantomON == 1) {
			disabled.SetActive(false);
		}
		else { 
			disabled.SetActive(true);
			Destroy(gameObject);
		}
	}
}
