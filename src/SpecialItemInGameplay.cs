/*
 * Drives an in-game power-up button. On enable, the PHANTOM type shows its enabled or disabled
 * visual according to GameSettings.phantomON. A touch starts the player's phantom mode and shows a
 * 30-second countdown, and when the countdown ends both visuals are hidden. The SHIELD type turns
 * on the player's shield when stock remains, or otherwise asks the GUI to report running out,
 * unless the player is already killed.
 */
using UnityEngine;

public class SpecialItemInGameplay : MenuButton 
{
	public GameObject disabled;
	public GameObject enabled;
	public SpecialItemInGameplayType type;
    public TextMesh text;
    bool phantomOn = false;
	void OnEnable () 
	{
		switch(type)
		{
		case SpecialItemInGameplayType.PHANTOM:
			// Only PHANTOM sets up visuals here. For other types the button shows whatever state
			// the scene left it in.
			if(GameSettings.phantomON == 1)
			{
				disabled.SetActive(false);
				enabled.SetActive(true);
                text.text = string.Empty;
			}
			else
			{
				disabled.SetActive(true);
				enabled.SetActive(false);
                text.text = string.Empty;
			}
			break;
		}
	}
    void Update()
    {
        if (phantomOn)
        {

            // This is the time since the player's last phantom start, subtracted from 30. Started
            // at 100 s, at 112.4 s it gives 17.6, which F0 shows as "18".
            float timeLeft = 30 - (Time.time - PlayerManager.instance.player.GetComponent<Parametrs>().last_timeWidmo);

            if (timeLeft > 0)
            {
                text.text = (30 - (Time.time - PlayerManager.instance.player.GetComponent<Parametrs>().last_timeWidmo)).ToString("F0");
            }
            else
            {
                // With both visuals hidden, enabled.activeSelf is false, so further touches do
                // nothing until OnEnable runs again.
                phantomOn = false;
                disabled.SetActive(false);
                enabled.SetActive(false);
            }
        }
    }
	public override void OnTouch () 
	{
        switch(type)
		{
		case SpecialItemInGameplayType.PHANTOM:
            if (!phantomOn)
            {
                if (enabled.activeSelf)
                {
                    PlayerManager.instance.player.GetComponent<Parametrs>().TurnOnWidmo();
                    text.text = (30 - (Time.time - PlayerManager.instance.player.GetComponent<Parametrs>().last_timeWidmo)).ToString("F0");
                    phantomOn = true;
                }                
            }
			break;
		case SpecialItemInGameplayType.SHIELD:
            // Skips the touch entirely if the player has no Parametrs component.
            if (PlayerManager.instance.player.GetComponent<Parametrs>())
            {
                if (GameSettings.shield > 0)
                {
                    PlayerManager.instance.player.GetComponent<Parametrs>().shield.TurnOn();
                }
                else
                {
                    if(!PlayerManager.instance.killed)
                        GuiManager.instance.ShieldOut();
                }
			}
            break;
		}
	}
}
