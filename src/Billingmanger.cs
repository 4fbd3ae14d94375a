using UnityEngine;

/// <summary>
/// Asks the store for a product and grants it once the store answers paid: a coin bag adds its
/// coins, the ad removal removes the ads. The outcome is left in MainMenuBttn_Click.billingmessage.
/// </summary>
public class Billingmanger
{
	// Each bag holds twice the coins of the one before it.
	static string[] coinBags = {"small_coins_bag", "coins_bag_5000", "coins_bag_10000", "coins_bag_20000"};
	static int[] coinBagCoins = {2500, 5000, 10000, 20000};

	public static void init ()
	{
		StoreBilling.Connect ();
	}

	public static void purchase (string productId)
	{
		if (!StoreBilling.Purchase (productId)) {
			MainMenuBttn_Click.billingmessage = productId + " was not purchased";
			return;
		}
		if (productId == "remove_ad") {
			GameData.Removead ();
		} else {
			GameData.AddCoins (coinBagCoins [System.Array.IndexOf (coinBags, productId)]);
		}
		MainMenuBttn_Click.billingmessage = productId + " purchased";
		Debug.Log (MainMenuBttn_Click.billingmessage);
	}
}
