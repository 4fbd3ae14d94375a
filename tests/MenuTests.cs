/*
 * Checks the menu scenes end to end by running scripted steps through `Do` and asserting on scene
 * names, texts, `PlayerPrefs`, store results and log lines. The scenes covered are splash, main
 * menu, store billing, vehicle select and level selection. Tests that need a paid store answer set
 * it before loading the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashShowsForItsTimeThenTheMainMenuLoadsUnderTheLoadingScreen ()
	{
		Host.Load ("Splash");
		// The splash lasts between 3.4 and 3.6 seconds before the main menu loads behind the
		// loading screen, which is drawn twice.
		Do ("wait 3.4");
		Assert.Equal ("Splash", Scene);
		Do ("wait 0.2");
		Assert.Equal ("MainMenu", Scene);
		Assert.True (Shown ("LoadingScreen"));
		Assert.Equal (2, Logged ("DrawTexture loading"));
	}

	[Fact]
	public void MainMenuStoresDefaultsShowsTheScoreTogglesSoundResetsAndQuits ()
	{
		PlayerPrefs.SetInt ("TotalScore", 4200);
		Do ("load MainMenu");
		// Loading the menu stores the defaults: `car1` owned and `AD` as the string "True".
		Assert.Equal (1, PlayerPrefs.GetInt ("car1"));
		Assert.Equal ("True", PlayerPrefs.GetString ("AD"));
		Assert.Equal ("Score : 4200", Text ("ScoreText"));
		// Turning sound off pauses audio, swaps the button sprite and stores 1 under `soundOnOff`.
		Do ("click MainMenuBttn_Click.soundOnOff");
		Assert.True (AudioListener.pause);
		Assert.Equal ("soundOff", GameObject.Find ("SoundButton").GetComponent<Image> ().overrideSprite.name);
		Assert.Equal (1, PlayerPrefs.GetInt ("soundOnOff"));
		Do ("key Escape");
		Assert.True (Shown ("QuitWarning"));
		Do ("click MainMenuBttn_Click.warning_cancel");
		Assert.False (Shown ("QuitWarning"));
		PlayerPrefs.SetInt ("Coin", 500);
		// Reset deletes the coin key but keeps `car` at 1 and shows a zero score.
		Do ("click MainMenuBttn_Click.resetGame");
		Assert.False (PlayerPrefs.HasKey ("Coin"));
		Assert.Equal (1, PlayerPrefs.GetInt ("car"));
		Assert.Equal ("Score : 0", Text ("ScoreText"));
		Do ("click MainMenuBttn_Click.Quit_app");
		Assert.True (Host.quit);
	}

	[Fact]
	public void PlayAndMoreGamesAreBlockedWhileTheQuitWarningIsOpen ()
	{
		// While the quit warning is open, neither play nor more games acts. Once it is closed,
		// both do.
		Do ("load MainMenu", "key Escape", "click MainMenuBttn_Click.play", "click MainMenuBttn_Click.Moregames", "wait 0.1");
		Assert.Equal ("MainMenu", Scene);
		Assert.DoesNotContain (Host.Log, l => l.StartsWith ("OpenURL"));
		Do ("key Escape", "click MainMenuBttn_Click.Moregames", "click MainMenuBttn_Click.play", "wait 0.1");
		Assert.Contains (Host.Log, l => l.StartsWith ("OpenURL"));
		Assert.Equal ("Vehicleselect", Scene);
	}

	[Fact]
	public void TheStoreAnswersUnpaidSoNothingIsGranted ()
	{
		// Without a paid answer, purchases grant no coins and no ad removal, and the message says
		// "not purchased".
		Do ("load MainMenu", "click Billing.AddCoins_10000", "click Billing.Remove_ad");
		Assert.Equal (0, GameData.coins);
		Assert.False (GameData.IsRemoveadPurchased);
		Assert.Contains ("not purchased", MainMenuBttn_Click.billingmessage);
	}

	[Fact]
	public void PaidBagsAddTheirCoinsAndPaidAdRemovalStopsTheInterstitials ()
	{
		StoreBilling.AnswerPaid (true);
		Do ("load MainMenu", "click Billing.AddCoins", "click Billing.AddCoins_5000", "click Billing.AddCoins_20000", "click Billing.Remove_ad");
		// Worked example: 27500 minus the 5000 and 20000 bags leaves 2500 for the plain `AddCoins`
		// bag.
		Assert.Equal (27500, GameData.coins);
		Do ("click MainMenuBttn_Click.play", "click CarSelection.Drive_bttn", "wait 8", "click GamePlay.Pause");
		Assert.Equal (0, Logged ("Interstitial ad shown"));
	}

	[Fact]
	public void VehicleSelectBrowsesBuysUpgradesAddsCoinsAndDrives ()
	{
		PlayerPrefs.SetInt ("car1", 1);
		PlayerPrefs.SetInt ("Coin", 30000);
		// With 30000 coins, the second car costs 20000 and is locked, and the third shows
		// "Upcoming" with no buy button.
		Do ("load Vehicleselect", "click CarSelection.right_bttn");
		Assert.Equal ("20000", Text ("Price"));
		Assert.True (GameObject.Find ("Lock").GetComponent<Image> ().enabled);
		Assert.True (Shown ("Buy"));
		Do ("click CarSelection.right_bttn");
		Assert.Equal ("Upcoming", Text ("Price"));
		Assert.False (Shown ("Buy"));
		// Buying the second car stores `car2` as 1 and leaves 30000 − 20000 = 10000 coins.
		Do ("click CarSelection.busselection 2", "click CarSelection.Buy_bttn");
		Assert.Equal (1, PlayerPrefs.GetInt ("car2"));
		Assert.Equal ("10000", Text ("Coins"));
		// The first upgrade lights the first time bar only.
		Do ("click CarSelection.buyAssets 0");
		Assert.Equal (1, PlayerPrefs.GetInt ("buyLevel_1"));
		Assert.Equal (1f, GameObject.Find ("TimeBar1").GetComponent<Image> ().color.a);
		Assert.NotEqual (1f, GameObject.Find ("TimeBar2").GetComponent<Image> ().color.a);
		// Coin pack 1 adds 45000, raising 10000 to 55000.
		Do ("click CarSelection.buyCoin 1");
		Assert.Equal ("55000", Text ("Coins"));
		Do ("click CarSelection.Drive_bttn", "wait 0.1");
		Assert.Equal ("Level2", Scene);
	}

	[Fact]
	public void LockedCarsStayShortCoinsOpenTheStoreUpgradesStopAtFiveAndBackLeaves ()
	{
		Do ("load Vehicleselect");
		Assert.Equal ("0", Text ("Price"));
		Assert.True (Shown ("Buy"));
		// On a locked car, Drive and Buy keep the scene and open the store.
		Do ("click CarSelection.right_bttn", "click CarSelection.Drive_bttn", "click CarSelection.Buy_bttn", "wait 0.1");
		Assert.Equal ("Vehicleselect", Scene);
		Assert.True (Shown ("StorePanel"));
		PlayerPrefs.SetInt ("Coin", 1000000);
		Do ("click CarSelection.left_bttn");
		// Five health upgrades cost 260000 in total (1000000 − 740000). The upgrade stops at level
		// 5 with the button disabled.
		for (int i = 0; i < 5; i++)
			Do ("click CarSelection.buyAssets 1");
		Assert.Equal (5, PlayerPrefs.GetInt ("buyLevel_2"));
		Assert.Equal (740000, Coins);
		Assert.False (GameObject.Find ("HealthUpgrade").GetComponent<Button> ().interactable);
		Assert.Equal ("BUY", Text ("HealthUpgradeLabel"));
		Do ("click CarSelection.Back_bttn", "wait 0.1");
		Assert.Equal ("MainMenu", Scene);
		Do ("load Vehicleselect", "key Escape", "wait 0.1");
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void LevelSelectionOpensTheLevelsTheMainMenuAndVehicleSelect ()
	{
		PlayerPrefs.SetInt ("car", 1);
		// Button 3 opens `Level2` and button 0 opens `Level1`. Back goes to the main menu, while
		// Escape goes to vehicle select.
		Do ("load LevelSelection", "click LevelSelection.loadLevel 3", "wait 0.1");
		Assert.Equal ("Level2", Scene);
		Do ("load LevelSelection", "click LevelSelection.loadLevel 0", "wait 0.1");
		Assert.Equal ("Level1", Scene);
		Do ("load LevelSelection", "click LevelSelection.LevelSelection_Back", "wait 0.1");
		Assert.Equal ("MainMenu", Scene);
		Do ("load LevelSelection", "key Escape", "wait 0.1");
		Assert.Equal ("Vehicleselect", Scene);
	}
}
