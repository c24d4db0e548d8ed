/*
 * Applies purchase rewards to saved game state. Consume fires the shop's purchase hook and then
 * runs the catalogue entry for a product ID, which calls back into the gold, mystery box, health
 * and double coin methods here. Every gold, mystery or double coin reward marks the player as paid
 * and saves.
 */
using UnityEngine;
using Shop;

namespace Shop
{
	public class OnConsumeMethods {

		public OnConsumeMethods(){
		}

		public static void SaveAndTurnOffAdverts(){
			GameSettings.IsPaidUser = true;
			GameSettings.saveMyster();
			GameSettings.Save ();
		}
		public static void Buy(int cash)
		{
			GameSettings.Cash += cash;

			GameSettings.IsPaidUser = true;
			
			SaveAndTurnOffAdverts ();

			SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.UpdateTotal_Score ( );
		}

		/// <summary>
		/// Unlocks several mystery extras, then adds 100000 cash through Buy, which saves again,
		/// and refreshes the current car. MainMenu_CarControler must have a current car object.
		/// </summary>
		public static void MysteryBox(){
			GameSettings.phantom = 1;
			GameSettings.likeASir = 1;
			GameSettings.likeASirON = 1;
			GameSettings.tooth = 1;
			GameSettings.toothON = 1;
			GameSettings.saveMyster ();

			SaveAndTurnOffAdverts ();
			Buy (100000);

			MainMenu_CarControler.instance.currentCarObject.GetComponent<Parametrs>().MBextrasON();

            SWRVE_Currencies.instance.MysteryBox();

            SWRVE_EventsManager.instance.BuyMysteryBox();
        }

		public static void Consume(string productId){

			if(ShopController.instance.OnAnyPurchace!=null)
			{
				ShopController.instance.OnAnyPurchace();
			}

			// An unknown ID throws KeyNotFoundException after the hook has already run.
			ShopDictionaries.shopDictionary_ForCurrentVersion[productId].Perform();
		}

		/// <summary>
		/// Hands the amount to Keys.Buy; this method itself does not save.
		/// </summary>
		public static void Health (int value)
		{
			Keys.Buy(value);

		}
		public static void DoubleCoin ()
		{
			GameSettings.doublePack = 1;
			SaveAndTurnOffAdverts();
		}
	}
}
