/*
 * Runs the vehicle selection screen. It reads the coin balance, upgrade levels and car unlock
 * flags from PlayerPrefs, shows the chosen car with its lock state and price, and handles buying
 * cars, upgrade steps and coin packs or starting a level. Each purchase writes PlayerPrefs first
 * and then calls gameState, which rereads the values and redraws the buttons. checkLockIcon calls
 * gameState before it reads iconOnOff, so changing the car always refreshes its lock state.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class CarSelection : MonoBehaviour
{
		/// <summary>
		/// The car on show, counted from 1; it indexes price, iconOnOff and unlockCarData directly,
		/// and car and level after subtracting one.
		/// </summary>
		public static int carNumber;
		public Text TotalCoin;
		public Image[] lockIcon;

		Vector3 newPosition;
		/// <summary>
		/// Unlock flag per car number, where 1 means unlocked; gameState overwrites indexes 1 to 4
		/// from the saved car keys.
		/// </summary>
		int[] iconOnOff = {0, 1, 1, 1, 1, 1, 1, 1};
		public Button buy;
		int[] price = {0, 0, 20000, 40000, 60000, 80000, 100000, 120000, 140000};
		public GameObject[] CostText;
		string[] level = {"Level1", "Level2"};
		string[] unlockCarData = {"00", "car1", "car2", "car3", "car4"};
		string[] buyLevelSaveData = {"buyLevel_1", "buyLevel_2", "buyLevel_3", "buyLevel_4", "buyLevel_5"};
		int[] buyLevelLoadedData = new int[5];
		/// <summary>
		/// Cost of the next upgrade step, indexed by current level plus one: a row at level 2 shows
		/// priceList[3], 30000, to reach level 3.
		/// </summary>
		int[] priceList = {0, 5000, 15000, 30000, 60000, 150000};
		int[] coinList = {5000, 50000, 100000};
		int[] coinPackPrice = {1, 2, 3};
		Button carButton1, carButton2, carButton3;
		int totalCoins, totalBG;
		public Sprite[] car;
		 public Image car_;
		public GameObject storePanel;
		public GameObject playBttn;
		public GameObject[] buyLevel;
		public Button[] CoinBuy;
		public Button[] buybttn;

		/// <summary>
		/// Resumes audio when the saved sound setting is 0, then loads saved state and shows car 1.
		/// </summary>
		void Start ()
		{    if (PlayerPrefs.GetInt("soundOnOff") == 0 && AudioListener.pause == true) {
				AudioListener.pause = false;
		}
				gameState ();
				carNumber = 1;
				totalBG = 2;
				checkLockIcon ();
				
		}
		void Update ()
		{

				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel ("MainMenu");
				}
		}

		void gameState ()
		{ 
				totalCoins = PlayerPrefs.GetInt("Coin");
				TotalCoin.text = totalCoins + "";
				// Only the first three upgrade rows are drawn; each row dims its five pips, then
				// relights as many pips as its saved level.
				for (int i=0; i<3; i++) {
						CoinBuy [i].transform.GetChild (0).gameObject.GetComponent <Text> ().text = coinPackPrice [i] + " $";
						for (int j=0; j<5; j++) {
								buyLevel [i].gameObject.transform.GetChild (j).GetComponent<Image> ().color = new Color (0.69803923f, 0.96862745f, 0.050980393f, 0.23529412f);
						}
						buyLevelLoadedData [i] = PlayerPrefs.GetInt (buyLevelSaveData [i]);
						// At level 5 the row is maxed: its button is disabled, its label reads BUY
						// and its second child is hidden.
						if (buyLevelLoadedData [i] < 5) {
								buybttn [i].transform.GetChild (0).GetComponent<Text> ().text = priceList [buyLevelLoadedData [i] + 1] + "";
								if (totalCoins < priceList [buyLevelLoadedData [i] + 1])
										buybttn [i].interactable = false;
								else
										buybttn [i].interactable = true;
						} else {
								buybttn [i].interactable = false;
								buybttn [i].transform.GetChild (0).GetComponent<Text> ().text = "BUY";
								buybttn [i].transform.GetChild (1).gameObject.SetActive (false);
						}	
						for (int j=0; j<buyLevelLoadedData[i]; j++) {
								buyLevel [i].gameObject.transform.GetChild (j).GetComponent<Image> ().color = new Color (0.69803923f, 0.96862745f, 0.050980393f, 1f);
						}	
				}
				for (int i=1; i<unlockCarData.Length; i++) {
						iconOnOff [i] = PlayerPrefs.GetInt (unlockCarData [i]);
				}
		}

		public void buyAssets (int assetsNumber)
		{
				if (totalCoins >= priceList [buyLevelLoadedData [assetsNumber] + 1] && assetsNumber < 3) {
						if (buyLevelLoadedData [assetsNumber] < 5) {
								// Spends the next step's price and saves the row's level plus one;
								// gameState then redraws with the new balance.
								int CostedCoins = PlayerPrefs.GetInt ("Coin") - priceList [buyLevelLoadedData [assetsNumber] + 1];
								PlayerPrefs.SetInt ("Coin", CostedCoins);
								PlayerPrefs.SetInt (buyLevelSaveData [assetsNumber], buyLevelLoadedData [assetsNumber] + 1);
						}
				}
				gameState ();
		}

		public void buyCoin (int assetsNumber)
		{
				// Adds coinList[assetsNumber] to the saved balance, so pack 0 adds 5000.
				int Coins = PlayerPrefs.GetInt ("Coin") + coinList [assetsNumber]; 
				PlayerPrefs.SetInt ("Coin", Coins);
				gameState ();
		}
		
		public void left_bttn ()
		{
				if (carNumber > 1) {
						carNumber--;
						checkLockIcon ();	
				}
		}
		
		public void right_bttn ()
		{
				
				if (carNumber < 3) {
						carNumber++;
						checkLockIcon ();
				}
		}
		public void busselection (int busNumber)
		{
				carNumber = busNumber;
				checkLockIcon ();
		}
		
		
		public void Drive_bttn ()
		{
				// Only an unlocked car starts play: its number is saved under car, and car 1 loads
				// level[0], Level1.
				if (iconOnOff [carNumber] == 1) {
						PlayerPrefs.SetInt ("car", carNumber);
						Application.LoadLevel (level [carNumber - 1]);
				}
		}
		
		
		public void Buy_bttn ()
		{   
				// With 25000 coins, buying car 2 leaves 5000; the unlock flag is saved before
				// checkLockIcon rereads it. Too few coins opens the store panel.
				if (totalCoins >= price [carNumber]) {
						int CostedCoins = totalCoins - price [carNumber];
						PlayerPrefs.SetInt ("Coin", CostedCoins);
						PlayerPrefs.SetInt (unlockCarData [carNumber], 1);
						checkLockIcon ();
						TotalCoin.text = CostedCoins + "";
				} else
						storePanel.SetActive (true);
		}

		public void Back_bttn ()
		{
				Application.LoadLevel ("MainMenu");
		}
		
		void checkLockIcon ()
		{
				car_.overrideSprite = car [carNumber - 1];
				storePanel.SetActive (false);
				gameState ();
				if (iconOnOff [carNumber] == 1) {
						lockIcon [0].enabled = false;
						buy.gameObject.SetActive (false);
						playBttn.GetComponent<Button> ().interactable = true;
						CostText [0].transform.parent.transform.gameObject.SetActive (false);
				} else {
						CostText [0].transform.parent.transform.gameObject.SetActive (true);
						// Locked cars past totalBG, set to 2 in Start, show Upcoming with no buy
						// button; others show their price and the lock icon.
						if (carNumber > totalBG) {
								playBttn.GetComponent<Button> ().interactable = false;
								CostText [0].GetComponent<Text> ().text = "Upcoming";
								lockIcon [0].enabled = false;
								buy.gameObject.SetActive (false);
						} else {
								playBttn.GetComponent<Button> ().interactable = false;
								CostText [0].GetComponent<Text> ().text = price [carNumber] + "";
								lockIcon [0].enabled = true;
								buy.gameObject.SetActive (true);
						}
				}
		}
	
}
