/*
 * Each time the menu is enabled it increments a counter shared through ServerRequest. When that
 * counter is divisible by a random 2, 3 or 4, it asks CrossPromotion to show a saved image.
 */
using UnityEngine;

public class PanelManager : MonoBehaviour {
	
	public GameObject CrossPromotionGameObject;


	void OnEnable()
	{
		ServerRequest.instance.mainmenuDisplayCounter++;
		Debug.Log ("ServerRequest.instance.mainmenuDisplayCounter :" + ServerRequest.instance.mainmenuDisplayCounter);
		// The upper bound 5 is excluded; for example, counter 6 shows the image with a divisor of
		// 2 or 3, but not 4.
		var randomNumber = Random.Range(2,5);
		Debug.Log ("randomNumber :" + randomNumber);
		int remainder = ServerRequest.instance.mainmenuDisplayCounter % randomNumber;
		Debug.Log("mainMenuEnabled_Count :"+ remainder);
		if(remainder==0)
		{
			Debug.Log ( " show image now jallania dude :");//Show cross Image from Offline data 
			CrossPromotionGameObject.GetComponent<CrossPromotion>().LoadImageFromMemory ();
		}
	}
	void Update () {


	
	}
}
