/*
 * Describes one shop product: its price tier, title, optional promotion and reward amounts. The
 * constructor tallies the amounts from a name-to-amount map and passes every reward on to
 * IapRewards. Perform grants the tallied rewards through OnConsumeMethods and sends analytics
 * events, using a combo event when the product gives both gold and health.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shop;

namespace Shop
{
	public class ShopEntry
	{
		
		private int tier;
		private int gold;
		private int mystery;
		private int health;
		private int doublecoin;
		
		public string title;

		public IapRewards iapRewards = new IapRewards();

		public Promotion promotion;
		
		public class Promotion
		{
			public int promotionDay;

			/// <summary>
			/// Promotion defaults to intervals 5 and 10; the params constructor replaces them with
			/// whatever list it is given.
			/// </summary>
			public int[] promotionIntervals = new int[]{5,10};
				
			public Promotion(){
					
			}
			public Promotion(int promotionDay,params int[] promotionIntervals)
			{
				this.promotionDay = promotionDay;
				this.promotionIntervals = promotionIntervals;
			}
		}
		
		public ShopEntry(int tier, string title, Dictionary<string, int> rewards, Promotion promotion = null)
		{
			this.tier = tier;
			this.title = title;
			this.promotion = promotion;
			
			gold = 0;
			health = 0;
			mystery = 0;
			doublecoin = 0;

			// Each key is checked against all four known names. For example, Gold Safe {gold
			// 250000, keys 10} ends with gold 250000 and every other tally at 0, while "keys"
			// reaches only IapRewards.
			foreach (var reward in rewards.Keys)
			{
				iapRewards.AddItem(reward, rewards[reward]);
				if (reward == "gold")
				{
					gold += rewards[reward];
				}

				if (reward == "mystery")
				{
					mystery += rewards[reward];
				}

				if (reward == "health")
				{
					health += rewards[reward];
				}
				if (reward == "double coin")
				{
					doublecoin += rewards[reward];
				}
			}
		}
		
		public int GoldAmount
		{
			get
			{
				return gold;
			}
		}

		public int HealthAmount
		{
			get
			{
				return health;
			}
		}
		
		public int MysteryAmount
		{
			get
			{
				return mystery;
			}
		}

		public int DoubleCoin{
			get{
				return doublecoin;
			}
		}

		/// <summary>
		/// Looked up on every read, and throws if the tier has no entry in Tiers.fromIOS.
		/// </summary>
		public DolarEuro price
		{
			get{
				return Tiers.fromIOS[tier];
			}
		}
		
		public void Perform()
		{
			// Stores the current time as a binary DateTime string before any reward is granted.
			PlayerPrefs.SetString("DontBuyFor", DateTime.Now.ToBinary().ToString());
            SingletonBehaviour<SWRVE_EventsManager>.instance.Send_Dont_Buy_For();

            // Double coin and mystery box fire only when their amount is exactly 1, while gold and
            // health fire for any positive amount.
            if (doublecoin == 1) {
				OnConsumeMethods.DoubleCoin();
			}

			if (gold>0) {
				OnConsumeMethods.Buy (gold);
			}

			if (mystery == 1) {
				OnConsumeMethods.MysteryBox();
			}

			if (health>0) {
				OnConsumeMethods.Health(health);
			}

			// Only one analytics path is taken. Gold and health together send just the combo
			// event; otherwise each is reported on its own, and the health event carries the last
			// bought item ID.
			if (gold>0 && health>0) {
                SingletonBehaviour<SWRVE_EventsManager>.instance.BuyComboPack();
            }
            else
            {
                if (gold > 0)
                {
                    SingletonBehaviour<SWRVE_EventsManager>.instance.BuyGold();
                }

                if (health > 0)
                {
                    SingletonBehaviour<SWRVE_EventsManager>.instance.BuyHealth_HardCurrency(SingletonBehaviour<ShopController>.instance.last_bought_item);
                }
            }
		}
	}
}
