/*
 * Stores the coin balance and the ad-removal flag in PlayerPrefs so they persist, and AddCoins
 * reads the balance through coins and writes the sum back under the same key.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameData {

    // Number of coins collected
    public static int coins
    {
        get
        {
            if (PlayerPrefs.HasKey("Coin"))
            {
                return PlayerPrefs.GetInt("Coin");
            }
            else
            {
                return 0;
            }
        }
    }

    // Add coins to the player's stored coin counter
    public static void AddCoins(int amount)
    {
        PlayerPrefs.SetInt("Coin", coins + amount);
    }

    public static void Removead()
    {
        PlayerPrefs.SetInt("Remove_ad", 1);
        PlayerPrefs.SetString("AD", "False");
    }

    public static bool IsRemoveadPurchased
    {
        get
        {
            // Only the key's presence is tested, so any stored value, not just 1, counts as
            // purchased.
            if (PlayerPrefs.HasKey("Remove_ad"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

}
