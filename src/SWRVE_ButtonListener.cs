/*
 * Turns two custom button actions from Swrve in-app messages into UI analytics events through the
 * events manager singleton. Any other action string is ignored.
 */
using UnityEngine;
using Swrve.Messaging;

public class SWRVE_ButtonListener : ISwrveCustomButtonListener {

	public void OnAction(string customAction){
        if (customAction == "button.go_to_second_window")
        {
            SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent("test.second_window");
        }
        if (customAction == "button.go_to_first_window")
        {
            SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent("test.first_window");
        }
	} 

}
