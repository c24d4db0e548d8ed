using UnityEngine;

public class RemoveAd : MenuButton {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public override void OnTouch(){
		IAPManager.instance.buyItems (10);
		Debug.Log ("Norrobex - OnMouseDown - RemoveAD");
		
	}
}
