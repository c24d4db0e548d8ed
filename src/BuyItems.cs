using UnityEngine;

public class BuyItems : MonoBehaviour {

	public int IAPType;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		Debug.Log ("Norrobex - OnMouseDown");

		buy ();

	}

	private void buy()
	{
		IAPManager.instance.buyItems (IAPType);
		Debug.Log ("Norrobex - IAP Type" + IAPType);
	}
}
