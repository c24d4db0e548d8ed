using UnityEngine;

public class s350 : MenuButton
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
        PlayerManager.instance.Speed = 140;
    }
}
