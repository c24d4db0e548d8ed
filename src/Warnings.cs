/*
 * Low gas, below 0.020, takes priority and shows alone. Otherwise the health warning appears only
 * when damage exceeds 0.4.
 */
using UnityEngine;

public class Warnings : SingletonBehaviour<Warnings> {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(GameSettings.gas < 0.020f) { 
			lowGasWarning.SetActive(true);
			healthWarning.SetActive(false);
		}
		else {
			lowGasWarning.SetActive(false);
			if(PlayerManager.instance.damage > 0.4f) { 
				healthWarning.SetActive(true);
			}
			else {
				healthWarning.SetActive(false);
			}

		}
	}

	public GameObject lowGasWarning;
	public GameObject healthWarning;



}
