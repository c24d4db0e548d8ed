/*
 * Describes one purchasable product with its display texts and an optional day-based promotion.
 * Init turns promotionOn on when today's day of year plus promotionDay divides evenly by any
 * promotion interval, or when all promotions are forced. Otherwise it hides the promotion price
 * group. remoteProduct then returns the promotional product name.
 */
using System;
using UnityEngine;

public class ShopItemAddon
{
	public ShopItem.Products product;
	public int amount;
}


[Serializable]
public class ShopItem
{

    public enum Products
    {
        SaveMe,
        Gold,
        Secret,
        Double,
        HealthPack,
    }
    public Products product;
    public string remoteName;


	public Shop.ShopEntry.Promotion promotion;

	public ShopItemAddon[] addons;

    public TextMesh valueText;

    public TextMesh priceText;
    public string price;
    public float price_float;
	public string currency;

	public TextMesh promotionPriceText;

	public TextMesh promotionTimer;
	public TextMesh title;

	[HideInInspector]
	public bool promotionOn;

	public bool checkValueTextNull = true;
	public bool checkTimerTextNull = true;

	public string remoteProduct
	{
		get
		{	
			return promotionOn ? remoteName + "_sp50" : remoteName;
		}
	}


	/// <summary>
	/// Always true without a promotion; otherwise logs and returns false at the first missing
	/// setting.
	/// </summary>
	public bool CheckIntegrity(string objectName)
	{

		if(promotion!=null)
		{	
			if(promotion.promotionIntervals.Length == 0)
			{	Debug.LogError("Promotion intervals are not set: " + objectName);
				return false;
			}

			if(promotion.promotionDay <= 0 || promotionPriceText == null || (checkTimerTextNull && promotionTimer == null))
			{	Debug.LogError("Check shop item promotion settings: " + objectName);
				return false;
			}
		}

		return true;
	}

	public void Init()
	{	if(promotion!=null)
		{	DateTime now = DateTime.Now;
			int n = now.DayOfYear;

			foreach(int i in promotion.promotionIntervals)
			{
				// For example, promotionDay 3 on day 45 with interval 4 gives 48 % 4 = 0, so the
				// promotion is on; every interval must be non-zero, since % 0 throws.
				if((promotion.promotionDay + n) % i == 0 || SingletonBehaviour<ShopController>.instance.forcePromotionAll)
					promotionOn = true;
			}
		}

		if(!promotionOn && promotionPriceText != null)
			promotionPriceText.transform.parent.gameObject.SetActive(false);
	}
}
