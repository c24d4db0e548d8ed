/*
 * Passes this button's star count to the submitRatings instance and repaints the stars; that
 * instance's Awake must already have run.
 */
using UnityEngine;

public class RecordRatings : MenuButton {
    
    public int StarsGiven;

    public override void OnTouch()
    {
        Debug.Log(" Stars are given ==> " + StarsGiven);
        submitRatings.Instance.starsGiven = StarsGiven;
        submitRatings.Instance.assignStarTextures();
    }
}
