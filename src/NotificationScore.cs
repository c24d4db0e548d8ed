/*
 * Shows GameSettings.CashErnedForNewScore rounded to whole units, set once at Start, and on every
 * enable shows the record screen with the share screen hidden.
 */
using UnityEngine;

public class NotificationScore : MonoBehaviour
{
    public TextMesh cash;
    public TextMesh freeCash;

    public GameObject Record_screen;
    public GameObject Share_screen;

    public void updateLeaderBoardsText()
    {
        cash.text = GameSettings.CashErnedForNewScore.ToString("F0");
    }

    // Use this for initialization
    void Start()
    {
        updateLeaderBoardsText();
    }

    void OnEnable()
    {
        Record_screen.SetActive(true);
        Share_screen.SetActive(false);
    }
}
