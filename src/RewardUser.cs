/*
 * When RewardPlayer is called, grants the configured amount as cash or health according to type,
 * shows the amount on a TextMesh and saves the settings at once.
 */
using UnityEngine;

public class RewardUser : MonoBehaviour {

    public RewardType type;
    public TextMesh text;
    public int amount;

    private void RewardPlayerWithCash() {

        text.text = DotString.Convert(amount);

        // A zero reward leaves the text blank instead of showing a formatted zero, but the zero is
        // still added and saved.
        if(amount == 0){
            text.text = string.Empty;
        }

        GameSettings.Cash += amount;
        GameSettings.Save();
    }

    private void RewardPlayerWithHp() {

        text.text = DotString.Convert(amount);

        if(amount == 0){
            text.text = string.Empty;
        }

        GameSettings.health += amount;
        GameSettings.Save();
    }

    public void RewardPlayer() {

        switch(type) {

            case RewardType.CASH:
                RewardPlayerWithCash();
                break;

            case RewardType.HP:
                RewardPlayerWithHp();
                break;
            default:

                break;

        }

    }


}
