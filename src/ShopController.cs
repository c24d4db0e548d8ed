/*
 * Keeps one persistent shop controller across scenes. It exposes a purchase hook and the last
 * bought product ID, which is stored in PlayerPrefs, and lets debug code apply a product's rewards
 * directly through OnConsumeMethods.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using Object = UnityEngine.Object;

using Shop;

public class ShopController : SingletonBehaviour<ShopController>
{
	private delegate float FloatDelBool(bool _bool);
	private delegate float onPurchaceDelegate(bool _bool,float price, Action del);
	/// <summary>
	/// Returns the Android price when a price is requested; otherwise runs the callback and returns
	/// 0. For example, Price(true, 0.99f, 1.29f, cb) gives 0.99, while Price(false, ...) calls cb
	/// and gives 0.
	/// </summary>
	public static float Price(bool _returnPrice,float priceAndroid,float priceIOS, Action del){
		
		if (_returnPrice) {
			return priceAndroid;	
		}else{
			del();
			return 0;
		}
	}
	
	/// <summary>
	/// A static flag shared by every instance: the first Awake claims it, and any later copy
	/// destroys itself.
	/// </summary>
	private static bool objectCreated = false;
	public Action OnAnyPurchace;

	
	public bool debugMode;
	public bool forcePromotionAll;
	
	public List<ShopButton> shopButtons = new List<ShopButton>();
	
	public string last_bought_item
	{
		get
		{
			// Reads "none" before any purchase has been recorded.
			return PlayerPrefs.GetString("last_bought_item", "none");
		}
		set
		{
			PlayerPrefs.SetString("last_bought_item", value);
		}
	}
	
	void Awake()
	{
		if (objectCreated)
		{
			DestroyImmediate(gameObject);
		}
		else
		{
			objectCreated = true;
			instance_ = this;
			DontDestroyOnLoad(gameObject);
			debugMode = DebugManager.instance.shop_debug;
		}
	}
	
	void Start()
	{
	}
	
	private void UpdatePrices ()
	{
		if(shopButtons.Count>0)
		{
			Debug.Log("Update price");
		}
	}

	
	/// <summary>
	/// Records the ID first so Perform can report it as the last bought item, then applies the
	/// rewards. An unknown ID throws from the catalogue lookup.
	/// </summary>
	public void DebugConsume (string productId)
	{
		last_bought_item = productId;
		OnConsumeMethods.Consume(productId); 
	}
	
	void OnLevelWasLoaded(int level)
	{
		// Drops the button references registered in the previous scene.
		shopButtons.Clear();
	}
}
