/*
 * Forwards one touch to every button in buttons, in array order.
 */
using UnityEngine;
using UnityEngine.UI;
public class MultipleButton : MenuButton {

   public MenuButton[] buttons;
   
   public override void OnTouch()
    {
		foreach (var bt in buttons)
        {
			bt.OnTouch();
        }     
    }
}
