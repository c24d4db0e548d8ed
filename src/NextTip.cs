/*
 * Moves TipsList forward, then labels the base event with the new one-based index; current 2 gives
 * "screen_3".
 */
using UnityEngine;

public class NextTip: MenuButtonSWRVE
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void OnTouch()
    {
        TipsList.instance.next();

        extraValue = "screen_" + (TipsList.instance.current + 1).ToString();
        
        base.OnTouch();
    }
}
