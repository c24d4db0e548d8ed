/*
 * Defines the shop catalogue: a price table keyed by tier number, a dollar and euro price pair
 * formatted for display, and product tables that map store product IDs to a ShopEntry with tier,
 * title and rewards. The static constructor merges the all-versions table and then the v1 table
 * into shopDictionary_ForCurrentVersion. OnConsumeMethods.Consume indexes that table by product
 * ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ExtensionMethods;
using Shop;

namespace Shop
{
	/// <summary>
	/// Holds one tier's price in two currencies. The string properties format to two decimals with
	/// the current culture, so on some devices the separator may be a comma, and then append the
	/// currency string from GameSettings.
	/// </summary>
	public class DolarEuro
	{
		public double euro_d;
		public double dolar_d;

		public DolarEuro(double _dolar, double _euro)
		{
			dolar_d = _dolar;
			euro_d = _euro;
		}
		
		public string dolar
		{
			get{ return dolar_d.ToString("F2")+GameSettings.DolarString; }
		}

		public string euro
		{
			get{return euro_d.ToString("F2") + GameSettings.EuroString; }
		}
	}

	/// <summary>
	/// ShopEntry.price indexes this table directly by tier number, so a tier without a key throws
	/// KeyNotFoundException. The keys are not contiguous and their listing order does not matter.
	/// For example, tier 48 gives 47.99 and 37.99.
	/// </summary>
	public class Tiers
	{
		public static Dictionary<int, DolarEuro> fromIOS = new Dictionary<int, DolarEuro>(){
			{1, new DolarEuro(0.99,0.79)},
			{2, new DolarEuro(1.99,1.59)},
			{3, new DolarEuro(2.99,2.39)},
			{4, new DolarEuro(3.99,2.99)},
			{5, new DolarEuro(4.99,3.99)},
			{6, new DolarEuro(5.99,4.99)},
			{7, new DolarEuro(6.99,5.49)},
			{8, new DolarEuro(7.99,5.99)},
			{9, new DolarEuro(8.99,6.99)},
			{10, new DolarEuro(9.99,7.99)},
			{12, new DolarEuro(11.99,9.99)},
			{14, new DolarEuro(13.99,9.99)},
			{13, new DolarEuro(12.99,10.49)},
			{18, new DolarEuro(17.99,14.49)},
			{20, new DolarEuro(19.99,15.99)},
			{22, new DolarEuro(21.99,17.99)},
			{29, new DolarEuro(28.99,22.99)},
			{52, new DolarEuro(59.99,44.99)},
			{48, new DolarEuro(47.99,37.99)},
			{59, new DolarEuro(94.99,74.99)},
			{60, new DolarEuro(99.99,79.99)}
		};
	}

	public class ShopDictionaries 
	{
		/// <summary>
		/// Filled only by the static constructor; because it is public and mutable, anything added
		/// later also joins the catalogue.
		/// </summary>
		public static Dictionary<string, ShopEntry> shopDictionary_ForCurrentVersion = new Dictionary<string, ShopEntry>();

		/// <summary>
		/// Reward keys must match the strings ShopEntry checks ("gold", "mystery", "health",
		/// "double coin"). Any other key, such as "keys", is only passed on to IapRewards.
		/// </summary>
		private static Dictionary<string, ShopEntry> onPurchaseV1 = new Dictionary<string, ShopEntry>() {
			{
				"v1_pocket_change", new ShopEntry(2, "Pocket Change", new Dictionary<string, int>() {
					{ "gold", 30000 },
				})
			},
			{
				"v1_gold_stack", new ShopEntry(3, "Gold Stack", new Dictionary<string, int>() {
					{ "gold", 50000 },
				})
			},
			{
				"v1_trunk_full_of_gold", new ShopEntry(5, "Trunk Full Of Gold", new Dictionary<string, int>() {
					{ "gold", 125000 },
				})
			},
			{
				"v1_gold_safe", new ShopEntry(10, "Gold Safe", new Dictionary<string, int>() {
					{ "gold", 250000 },
					{ "keys", 10 },
				})
			},
			{
				"v1_gold_trailer", new ShopEntry(20, "Gold Trailer", new Dictionary<string, int>() {
					{ "gold", 500000 },
					{ "keys", 30 },
					{ "mystery", 1 },
				})
			},
			{
				"v1_gold_vault", new ShopEntry(48, "Gold Vault", new Dictionary<string, int>() {
					{ "gold", 1000000 },
					{ "keys", 100 },
					{ "mystery", 1 },
				})
			},
		};
		
		/// <summary>
		/// Products offered in every version. This table is merged first, so on a duplicate ID its
		/// entry wins.
		/// </summary>
		private static Dictionary<string, ShopEntry> onPurchaseAllVersions = new Dictionary<string, ShopEntry>() {
			{
				"double_1", new ShopEntry(6, "Double Coin", new Dictionary<string, int>() {
					{ "double coin", 1 },
				})
			},
			{
				"mb", new ShopEntry(12, "Mystery Box", new Dictionary<string, int>() {
					{ "mystery", 1 },
				})
			},
			{
				"smart_deal", new ShopEntry(18, "Smart Deal", new Dictionary<string, int>() {
					{ "mystery", 1 },
					{ "health", 15 },
					{ "double coin", 1 },
				})
			},
			{
				"remove_ads", new ShopEntry(4, "Remove Ads From Game", new Dictionary<string, int>() {
					{ "health", 1 },
				})
			},
			{
				"hp_1", new ShopEntry(3, "A Few Lives", new Dictionary<string, int>() {
					{ "health", 8 },
				})
			},
			{
				"hp_2", new ShopEntry(5, "Mini Bonus", new Dictionary<string, int>() {
					{ "health", 20 },
				})
			},
			{
				"hp_3", new ShopEntry(10, "Big Bonus", new Dictionary<string, int>() {
					{ "health", 50 },
				})
			},
		};
		
		/// <summary>
		/// Runs before ShopDictionaries is first used; the AddRange order decides which table wins
		/// on a duplicate ID.
		/// </summary>
		static ShopDictionaries()
		{
			shopDictionary_ForCurrentVersion.AddRange(onPurchaseAllVersions);
			shopDictionary_ForCurrentVersion.AddRange(onPurchaseV1);
		}
	}
}
