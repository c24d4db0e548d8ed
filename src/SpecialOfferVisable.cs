/*
 * Registers the last awakened instance in a static field and hides it immediately, so the offer
 * stays hidden until something shows it.
 */
using UnityEngine;

public class SpecialOfferVisable : MonoBehaviour {

	static SpecialOfferVisable _instance;
	public static SpecialOfferVisable instance
	{
		get
		{
			return _instance;
		}
	}
	void Awake()
	{
		_instance = this;
		gameObject.SetActive(false);
	}
}
