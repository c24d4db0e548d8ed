using UnityEngine;

public class plusNitro : MenuButton {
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
        PlayerManager.instance.Nitro.addNitro(5);
    }
}
