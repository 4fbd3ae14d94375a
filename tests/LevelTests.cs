/*
 * Drives whole levels through the scripted steps passed to `Do` (scene loads, button clicks, timed
 * waits, trigger enters and exits, hits, speeds and key presses). Each test then checks HUD texts,
 * panel visibility, the clock, `PlayerPrefs` values, log counts and the current scene. Most tests
 * seed `PlayerPrefs` before `StartLevel` so the level opens in a known state. The assertions pin
 * down parking, scoring, life, time, pause and cargo rules end to end.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void LevelStartsWithTheHudTheCarsTimeTheStartSpritesAndTheTutorial ()
	{
		Do ("load MainMenu");
		PlayerPrefs.SetInt ("Coin", 700);
		PlayerPrefs.SetInt ("buyLevel_1", 2);
		// The start sprites follow a clock from here: `start1` at 1.2 seconds after Drive and
		// `start2` one second later. The waits before each sprite check must keep that spacing.
		Do ("click MainMenuBttn_Click.play", "click CarSelection.Drive_bttn", "wait 1.2");
		Image start = GameObject.Find ("StartPanel").GetComponent<Image> ();
		Assert.Equal ("start1", start.overrideSprite.name);
		Do ("wait 1");
		Assert.Equal ("start2", start.overrideSprite.name);
		Do ("wait 1");
		Assert.Equal ("700", Text ("coin_txt"));
		Assert.Equal (" 100 %", Text ("P_txt"));
		Assert.Equal ("P : 3", Text ("parking_txt"));
		Assert.Equal ("LEVEL : 1", Text ("Distance_mesh"));
		// The range rather than an exact 50 allows for clock time already spent by the time of the
		// check.
		Assert.InRange (timer.timeLeft, 49.5f, 50);
		Assert.True (Shown ("TutorialPanel"));
		Do ("click GamePlay.hideTutorial");
		Assert.False (Shown ("TutorialPanel"));
		// Dismissing the tutorial stores `UIcheck` as 1. The next test shows that a stored 6 skips
		// the tutorial and opens the controls directly.
		Assert.Equal (1, PlayerPrefs.GetInt ("UIcheck"));
	}

	[Fact]
	public void TheTutorialStaysHiddenOnceDismissedSixTimes ()
	{
		PlayerPrefs.SetInt ("UIcheck", 6);
		StartLevel ();
		Assert.False (Shown ("TutorialPanel"));
		Assert.True (Shown ("ControlsPanel"));
	}

	[Fact]
	public void StoppingInsideTheTargetFillsItAndMovesCarAndTargetOn ()
	{
		StartLevel ();
		Transform area = GameObject.Find ("ParkingArea").transform;
		Vector3 target = area.position;
		// The arrow must point at the parking area: the heading is `atan2(x, z)` in degrees,
		// compared to three decimal places. For example, a target at (1, 0, 1) gives 45.
		Assert.Equal ((float)(Math.Atan2 (target.x, target.z) * 180 / Math.PI), GameObject.Find ("Arrow").transform.eulerAngles.y, 3);
		GameObject car = GameObject.Find ("Car1");
		car.transform.position = target;
		float timeLeft = timer.timeLeft;
		Park ();
		Assert.Equal (100, Coins);
		Assert.Equal ("P : 2", Text ("parking_txt"));
		// A successful park adds between 6.5 and 11 seconds to the clock, measured against the
		// value read just before `Park`.
		Assert.InRange (timer.timeLeft - timeLeft, 6.5f, 11);
		// The parked car is left behind as a copy at the target. It is untagged and has no
		// `CarGameplay`, so it no longer counts as the player's car.
		GameObject parked = GameObject.Find ("Car1(Clone)");
		Assert.Equal (target, parked.transform.position);
		Assert.Equal ("Untagged", parked.tag);
		Assert.Null (parked.GetComponent<CarGameplay> ());
		// The player's car goes back to one of the three start spots, and the target moves
		// elsewhere while staying active.
		Assert.Contains (car.transform.position, Enumerable.Range (0, 3).Select (i => GameObject.Find ("StartSpot" + i).transform.position));
		Assert.True (area.gameObject.activeSelf);
		Assert.NotEqual (target, area.position);
	}

	[Fact]
	public void AMovingCarOrATouchedLineKeepsTheSpotFromCounting ()
	{
		StartLevel ();
		// Entering the trigger while moving, then stopping on the Left line, must not count. Only
		// after the line is left and three seconds pass does the count drop from 3 to 2.
		Do ("speed Car1 2", "enter Car1 ParkingTrigger", "wait 1", "enter Car1 Left", "speed Car1 0", "wait 1");
		Assert.Equal ("P : 3", Text ("parking_txt"));
		Do ("exit Car1 Left", "wait 3");
		Assert.Equal ("P : 2", Text ("parking_txt"));
	}

	[Fact]
	public void FillingEverySpotCompletesTheLevelAndNextPlaysTheFollowingOne ()
	{
		StartLevel ();
		// Worked example: 95000 plus the 8000 level score gives 103000. That crosses 100000 but
		// not 200000, so only the first achievement is logged.
		PlayerPrefs.SetInt ("TotalScore", 95000);
		ParkAll ();
		Assert.True (Shown ("CompletePanel"));
		Assert.Equal ("Score : 8000", Text ("score_txt"));
		Assert.Equal (103000, PlayerPrefs.GetInt ("TotalScore"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Car1Level"));
		Assert.Equal (1, Logged ("Achievement unlocked: achievement_100000"));
		Assert.Equal (0, Logged ("Achievement unlocked: achievement_200000"));
		Assert.Equal (2, Logged ("Interstitial ad shown"));
		Do ("click GamePlay.Next", "wait 5");
		Assert.Equal ("LEVEL : 2", Text ("Distance_mesh"));
	}

	[Fact]
	public void ProgressAdvancesOnlyAtTheFurthestLevelAndLevelTwentyEndsOnTheLastPanel ()
	{
		// A stored level of 3 stays 3 after clearing level 1, whereas a fresh save rises to 1 in
		// the previous test.
		PlayerPrefs.SetInt ("Car1Level", 3);
		StartLevel ();
		ParkAll ();
		Assert.Equal (3, PlayerPrefs.GetInt ("Car1Level"));
		// Retrying with `CurrentLevel` at 20 replays level 20, and clearing it shows the
		// last-level panel in place of the complete panel.
		PlayerPrefs.SetInt ("CurrentLevel", 20);
		Do ("click GamePlay.Retry", "wait 5");
		ParkAll ();
		Assert.True (Shown ("LastLevelPanel"));
		Assert.False (Shown ("CompletePanel"));
	}

	[Fact]
	public void HitsFasterThanTheHealthLevelCostLifeAndEmptyLifeFailsWithTheLossScore ()
	{
		PlayerPrefs.SetInt ("buyLevel_2", 2);
		StartLevel ();
		// With `buyLevel_2` at 2, a hit at speed 2 costs nothing and one at 7.8 drops life from
		// 100 to 79 percent.
		Do ("hit Car1 Wall 2");
		Assert.Equal (" 100 %", Text ("P_txt"));
		Do ("hit Car1 Wall 7.8");
		Assert.Equal (" 79 %", Text ("P_txt"));
		Park ();
		Do ("hit Car1 Wall 40");
		Assert.True (Shown ("FailedPanel"));
		Assert.Equal ("Score : 500", Text ("score_txt"));
	}

	[Fact]
	public void WaterFailsAtOnceAndLifeIsBoughtOnTheFailPanelOnlyWithCoins ()
	{
		StartLevel (100);
		Do ("enter Car1 Water");
		Assert.True (Shown ("FailedPanel"));
		// Buying a life restarts play and leaves `Coins` at 0, so the second fall into water has
		// nothing to spend. Cancelling then leaves the fail panel up with the game stopped.
		Do ("click GamePlay.getMoreLife");
		Assert.True (Shown ("HUDPanel"));
		Assert.True (GamePlay.GameStart);
		Assert.Equal (0, Coins);
		Do ("enter Car1 Water", "click GamePlay.getMoreLife", "click GamePlay.cancelMoreLife");
		Assert.True (Shown ("FailedPanel"));
		Assert.False (GamePlay.GameStart);
	}

	[Fact]
	public void TheClockRunsOnlyInPlayOffersMoreTimeAndEndsInTimeUp ()
	{
		StartLevel (200);
		// Paused time does not count: the clock holds still across the second five-second wait.
		Do ("click GamePlay.Pause", "wait 5");
		float paused = timer.timeLeft;
		Do ("wait 5");
		Assert.Equal (paused, timer.timeLeft);
		Do ("click GamePlay.Resume", "wait 10");
		// The Time label shows the remaining seconds truncated to a whole number.
		Assert.Equal ((int)timer.timeLeft + "", Text ("Time"));
		Do ("wait 30");
		Assert.True (Shown ("MoreTimePanel"));
		// More time costs 100 coins (200 becomes 100) and resets the clock to 20 seconds. When
		// those run out, the offer appears again.
		Do ("click GamePlay.getMoreTime");
		Assert.InRange (timer.timeLeft, 19.9f, 20);
		Assert.Equal (100, Coins);
		Do ("wait 21");
		Assert.True (Shown ("MoreTimePanel"));
		Do ("click GamePlay.cancelMoreTime");
		Assert.True (Shown ("TimeUpPanel"));
	}

	[Fact]
	public void WithoutCoinsTheClockEndsInTimeUpAndLifeCannotBeBoughtThere ()
	{
		StartLevel ();
		// With no coins the clock runs straight to time-up, and the life button there does not
		// restart the game.
		Do ("wait 41", "click GamePlay.getMoreLife");
		Assert.True (Shown ("TimeUpPanel"));
		Assert.False (GamePlay.GameStart);
	}

	[Fact]
	public void PauseResumeTheWarningPanelAndTheMenuButtons ()
	{
		StartLevel ();
		// Escape followed by cancel returns to the HUD with the tutorial still open.
		Do ("key Escape", "click GamePlay.warning_cancel");
		Assert.True (Shown ("HUDPanel") && Shown ("TutorialPanel"));
		Do ("wait 3", "click GamePlay.Pause");
		Assert.True (Shown ("PausePanel"));
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
		// Pausing sets `timeScale` to 0 and pauses audio.
		Assert.Equal (2, Logged ("Interstitial ad shown"));
		Do ("click GamePlay.Resume");
		Assert.True (Shown ("ControlsPanel"));
		Assert.False (AudioListener.pause);
		// Escape toggles the warning panel: the first press opens it and stops time, and the
		// second closes it back to the HUD.
		Do ("key Escape");
		Assert.True (Shown ("WarningPanel"));
		Assert.Equal (0, Time.timeScale);
		Do ("key Escape");
		Assert.False (Shown ("WarningPanel"));
		Assert.True (Shown ("HUDPanel"));
		Do ("key Escape", "click GamePlay.warning_cancel");
		Assert.False (Shown ("WarningPanel"));
		Assert.Equal (1, Time.timeScale);
		Do ("click GamePlay.Retry", "wait 0.1");
		// Retry reloads `Level1`, giving a second load entry. Quit and Level both lead to vehicle
		// select, while Menu leads to the main menu.
		Assert.Equal (2, Logged ("Loaded scene Level1"));
		Do ("click GamePlay.Quit_app", "wait 0.1");
		Assert.Equal ("Vehicleselect", Scene);
		Do ("load Level1", "click GamePlay.Level", "wait 0.1");
		Assert.Equal ("Vehicleselect", Scene);
		Do ("load Level1", "click GamePlay.Menu", "wait 0.1");
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void TheHouseAdShowsARandomPictureRenewedOnPauseAndOpensItsPage ()
	{
		StartLevel ();
		Do ("click GamePlay.Pause");
		Image ad = GameObject.Find ("HouseAd").GetComponent<Image> ();
		// The ad picture is named from a zero-based number plus one, so `AdNumber` 0 shows `ad1`.
		Assert.Equal ("ad" + (RandomAd.AdNumber + 1), ad.overrideSprite.name);
		// Clearing the sprite and pausing again proves that each pause assigns a picture anew.
		ad.overrideSprite = null;
		Do ("click GamePlay.Resume", "click GamePlay.Pause");
		Assert.NotNull (ad.overrideSprite);
		Do ("click GamePlay.AD1");
		Assert.Contains (Host.Log, l => l.StartsWith ("OpenURL https://play.google.com/store/apps/details?id="));
	}

	[Fact]
	public void TheLotFillerParksDistinctUntaggedCarsTurnedAlongOrAcrossTheLane ()
	{
		// The lot places three untagged cars at distinct x positions, turned to 0 or 180 degrees.
		// With `changeRotation` set, an added car turns to 90 or 270 instead.
		PlayerPrefs.SetInt ("car", 1);
		Do ("load Level1");
		FillBG lot = GameObject.Find ("ParkedCars").GetComponent<FillBG> ();
		Transform[] cars = Enumerable.Range (0, 3).Select (i => lot.transform.GetChild (i)).ToArray ();
		Assert.Equal (3, lot.transform.childCount);
		Assert.Equal (3, cars.Select (c => c.position.x).Distinct ().Count ());
		Assert.All (cars, c => Assert.Equal ("Untagged", c.tag));
		Assert.All (cars, c => Assert.Contains (c.eulerAngles.y, new[] { 0f, 180f }));
		lot.changeRotation = true;
		lot.genrateVehicle (1);
		Assert.Contains (lot.transform.GetChild (3).eulerAngles.y, new[] { 90f, 270f });
		// A filler added at runtime with `totalCars` 5 places five cars at distinct x positions
		// after a short wait.
		FillBG full = new GameObject ("FullLot").AddComponent<FillBG> ();
		full.cars = lot.cars;
		full.emptyArea = lot.emptyArea;
		full.totalCars = 5;
		Do ("wait 0.02");
		Assert.Equal (5, Enumerable.Range (0, 5).Select (i => full.transform.GetChild (i).position.x).Distinct ().Count ());
	}

	[Fact]
	public void TheTrolleyCountsCargoInAndOutOnceFailsWhenEmptyAndJoinsTheTrolly ()
	{
		StartLevel ();
		TrollyManagement trolley = GameObject.Find ("GamePlay").GetComponent<TrollyManagement> ();
		Do ("enter Box1 TrolleyBed", "enter Box2 TrolleyBed");
		Assert.Equal (2, trolley.totalObjectsLeft);
		Assert.Same (GameObject.Find ("Cargo").transform, GameObject.Find ("Box1").transform.parent);
		// Exiting the same box twice lowers the count only once. Emptying the bed raises the fail
		// panel.
		Do ("exit Box1 TrolleyBed", "exit Box1 TrolleyBed");
		Assert.Equal (1, trolley.totalObjectsLeft);
		Assert.False (Shown ("FailedPanel"));
		Do ("exit Box2 TrolleyBed");
		Assert.True (Shown ("FailedPanel"));
		// Bringing the trolley to the hitch hides both objects.
		Do ("enter Trolly Hitch");
		Assert.False (Shown ("Trolly"));
		Assert.False (Shown ("Hitch"));
	}
}
