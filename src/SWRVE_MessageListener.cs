/*
 * Pauses game time and turns off input while a Swrve message is on screen, then sets time back to
 * 1 and re-enables input on dismiss. Update polls until the SDK is initialised, then registers
 * this object and a new button listener once.
 */
using UnityEngine;
using Swrve.Messaging;

public class SWRVE_MessageListener : MonoBehaviour , ISwrveMessageListener {

	public bool Inicialized = false;

	
	public void OnShow(SwrveMessageFormat format) {
		Time.timeScale = 0;
		TalvemexInputManager.Enable = false;
	}

	public void OnShowing(SwrveMessageFormat format) {
        Time.timeScale = 0;
        TalvemexInputManager.Enable = false;
    }

    public void OnDismiss(SwrveMessageFormat format) {
		Time.timeScale = 1;
		TalvemexInputManager.Enable = true;
	}

	void Update()
	{

        if (!Inicialized)
        {
            if (SwrveComponent.Instance.SDK.Initialised)
            {
                Inicialized = true;
                SwrveComponent.Instance.SDK.GlobalMessageListener = this;
                SwrveComponent.Instance.SDK.GlobalCustomButtonListener = new SWRVE_ButtonListener();
            }
        }

	}


}
