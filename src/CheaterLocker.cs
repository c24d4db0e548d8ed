/*
 * Quits on values above 100000 in early ad-enabled games.
 */
using UnityEngine;

public class CheaterLocker : MonoBehaviour {

	public static void Check (float _val){

		if (GameSettings.totalGames <= 2 && _val > 100000 && GameSettings.ShowAdverts){
			Application.Quit();

		}
	}

}
