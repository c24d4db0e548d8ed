/*
 * On touch, stops or starts the `TimeCount`, opens `Menu` under `parent` through `GuiManager` when
 * set, then runs the base button handling.
 */
using UnityEngine;

public class ChangeMenu_ByActive : MenuButtonSWRVE
{
    public GameObject Menu; 
    public TimeCount timeCount;
    public GameObject parent;
    public bool StopTimeCount;
    public bool WakeUpTimeCount;
    public override void OnTouch()
    {
        if (StopTimeCount)
        {
            timeCount.run = false;
        }
        // If both flags are set, this runs last, so the counter ends up running.
        if (WakeUpTimeCount)
        {
            timeCount.run = true;
        }

        if (Menu)
        { 
            SingletonBehaviour<GuiManager>.instance.OpenWindow(Menu, parent);
        }
        base.OnTouch();
    }

    
}
