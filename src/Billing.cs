using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.UI;
/// <summary>
/// Store purchase buttons; every product id passed below must match the ids configured for the
/// store.
/// </summary>
public class Billing : MonoBehaviour {

    // Use this for initialization
    void Awake()
    {
        // Runs in Awake so billing is initialised before any button can trigger a purchase.
        Billingmanger.init();

    }

    // buy small coins bag

    public void AddCoins()
    {
        Billingmanger.purchase("small_coins_bag");
    }


    // buy medium coins bag

    public void AddCoins_5000()
    {
        Billingmanger.purchase("coins_bag_5000");
    }

    // buy large coins bag

    public void AddCoins_10000()
    {
        Billingmanger.purchase("coins_bag_10000");
    }

    // buy xlarge coins bag

    public void AddCoins_20000()
    {
        Billingmanger.purchase("coins_bag_20000");
    }

    // buy ad removal

    public void Remove_ad()
    {
        // Buys the ad removal product rather than coins.
        Billingmanger.purchase("remove_ad");
    }
}     
