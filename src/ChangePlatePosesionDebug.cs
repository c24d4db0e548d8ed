/*
 * Outside debug mode the button destroys itself at Start. Each touch flips possession of one
 * license plate picked at random.
 */
using UnityEngine;

public class ChangePlatePosesionDebug : MenuButton
{
    LicensePlateEntity randomPlate;
    // Use this for initialization
    void Start () {
        if (!SingletonBehaviour<DebugManager>.instance.debug_mode)
            Destroy(this.gameObject);
    }
    
    public override void OnTouch()
    {
        LicensePlateEntity random = LicensePlatesManager.ListOfLicensePlates[Random.Range(0, LicensePlatesManager.ListOfLicensePlates.Count)];
        // Toggles the chosen plate between possessed and not, based on its acces flag.
        random.SetPossesion(!random.acces);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
