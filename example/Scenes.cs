// The scenes of the game, built in code the way the Unity editor would hold them: each object with
// the name, tag, components and wiring that the game's scripts look for. Art is a named blank.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each name maps to a builder that Host.Load runs after clearing the old scene. Level1 and
	/// Level2 share BuildLevel, so they build the same objects.
	/// </summary>
	public static void Register ()
	{
		Host.Scene ("Splash", BuildSplash);
		Host.Scene ("MainMenu", BuildMainMenu);
		Host.Scene ("Vehicleselect", BuildVehicleselect);
		Host.Scene ("LevelSelection", () => Make ("LevelSelection", null, typeof(AudioSource), typeof(LevelSelection)));
		Host.Scene ("Level1", BuildLevel);
		Host.Scene ("Level2", BuildLevel);
	}

	/// <summary>
	/// Each listed Type is added in the given order by closing the generic AddComponent over it
	/// through reflection, so Awake is sent in that order. A null parent makes a root object.
	/// </summary>
	static GameObject Make (string name, GameObject parent, params System.Type[] components)
	{
		GameObject o = new GameObject (name);
		o.transform.parent = parent == null ? null : parent.transform;
		foreach (System.Type type in components)
			typeof(GameObject).GetMethod ("AddComponent").MakeGenericMethod (type).Invoke (o, null);
		return o;
	}

	static T Add<T> (string name, GameObject parent = null) where T : Component, new ()
	{
		return Make (name, parent).AddComponent<T> ();
	}

	static GameObject Label (string name, GameObject parent, string text)
	{
		Text label = Add<Text> (name, parent);
		label.text = text;
		return label.gameObject;
	}

	static Sprite[] Art (string name, int count)
	{
		// Names are numbered from 1: Art ("car", 3) gives car1, car2 and car3.
		return Enumerable.Range (1, count).Select (i => new Sprite (name + i)).ToArray ();
	}

	static GameObject Spots (string name, GameObject parent, int count)
	{
		GameObject spots = Make (name, parent);
		for (int i = 0; i < count; i++)
			Make (name + i, spots).transform.position = new Vector3 (i * 6, 0, count * 4);
		return spots;
	}

	// A button with a Text child (and, for the upgrades, a second child: the coin icon).
	static Button Labelled (string name, GameObject parent, bool icon = false)
	{
		// The Text child is named name + "Label", and the icon child name + "Icon", which has no
		// component of its own.
		Button b = Add<Button> (name, parent);
		Add<Text> (name + "Label", b.gameObject);
		if (icon)
			Make (name + "Icon", b.gameObject);
		return b;
	}

	static void BuildSplash ()
	{
		Make ("Splash", null, typeof(Splash));
		Add<LoadingScreen> ("LoadingScreen").loadingTexture = new Texture ("loading");
	}

	static void BuildMainMenu ()
	{
		MainMenuBttn_Click menu = Make ("MainMenu", null, typeof(AudioSource)).AddComponent<MainMenuBttn_Click> ();
		menu.soundBttnTexture = new Sprite[] { new Sprite ("soundOn"), new Sprite ("soundOff") };
		menu.soudnBttn = Add<Image> ("SoundButton");
		menu.warning_panel = Label ("QuitWarning", null, "Quit the game?");
		// The warning starts inactive, so GameObject.Find and look don't see it until something
		// activates it.
		menu.warning_panel.SetActive (false);
		Add<Text> ("ScoreText");
		Make ("Store", null, typeof(Billing));
	}

	static void BuildVehicleselect ()
	{
		CarSelection select = Make ("CarSelection", null, typeof(EventSystem)).AddComponent<CarSelection> ();
		select.TotalCoin = Add<Text> ("Coins");
		select.lockIcon = new Image[] { Add<Image> ("Lock") };
		select.buy = Add<Button> ("Buy");
		// The Price text sits under a PriceTag parent; CostText holds the text's own object, not
		// that parent.
		select.CostText = new GameObject[] { Add<Text> ("Price", Make ("PriceTag", null)).gameObject };
		select.car = Art ("car", 3);
		select.car_ = Add<Image> ("Car");
		select.storePanel = Make ("StorePanel", null);
		select.CoinBuy = Enumerable.Range (1, 3).Select (i => Labelled ("CoinPack" + i, select.storePanel)).ToArray ();
		select.playBttn = Add<Button> ("Drive").gameObject;
		string[] upgrades = { "Time", "Health", "Third" };
		// The three bars, TimeBar, HealthBar and ThirdBar, each get five Image children below, for
		// example TimeBar1 to TimeBar5.
		select.buyLevel = upgrades.Select (u => Make (u + "Bar", null)).ToArray ();
		foreach (GameObject bar in select.buyLevel)
			for (int j = 1; j <= 5; j++)
				Add<Image> (bar.name + j, bar);
		// The upgrade buttons follow the same order as buyLevel, so index j of each array belongs
		// to the same upgrade.
		select.buybttn = upgrades.Select (u => Labelled (u + "Upgrade", null, true)).ToArray ();
	}

	static void BuildLevel ()
	{
		// GamePlay is added after the other components, so they are all in place when its Awake
		// runs.
		GameObject root = Make ("GamePlay", null, typeof(AudioSource), typeof(ADadmob), typeof(TrollyManagement), typeof(RandomCarParking), typeof(LoadCar), typeof(soundControll));
		GamePlay game = root.AddComponent<GamePlay> ();
		// The null entries keep every panel at its index, so UI[5] is HUDPanel, UI[10] is
		// TutorialPanel and UI[13] is ExtraTimePanel. Each panel's text is its own short name.
		string[] panels = { "Complete", "Failed", "LastLevel", "Pause", "TimeUp", "HUD", "Start", null, "Warning", "Controls", "Tutorial", null, "MoreTime", "ExtraTime" };
		game.UI = panels.Select (p => p == null ? null : Label (p + "Panel", null, p)).ToArray ();
		// Indices 0, 1, 2 and 4 are the Complete, Failed, LastLevel and TimeUp panels. Every score
		// text is named score_txt, so GameObject.Find returns the first active one.
		foreach (int i in new[] { 0, 1, 2, 4 })
			Add<Text> ("score_txt", game.UI [i]);
		foreach (string hud in new[] { "FPS", "P_txt", "parking_txt", "coin_txt", "Distance_mesh" })
			Add<Text> (hud, game.UI [5]);
		Make ("Time", game.UI [5], typeof(Text), typeof(timer));
		game.UI [6].AddComponent<Image> ();
		game.StartSprite = Art ("start", 2);
		game.tut = new GameObject[] { Label ("Tutorial", game.UI [10], "tilt to steer"), Label ("Tutorial", game.UI [10], "press the pedals") };
		Add<Text> ("extraTimer", game.UI [13]);
		Make ("HouseAd", game.UI [3], typeof(Image), typeof(RandomAd)).GetComponent<RandomAd> ().AdList = Art ("ad", 8);
		game.arrow = Make ("Arrow", null);
		game.Fade = Make ("Fade", null);

		// Order matters: RandomCarParking.loadCars picks Players[CarNumber - 1], so car number 1
		// is Car1.
		game.Players = new GameObject[] { Car ("Car1"), Car ("Car2") };
		RandomCarParking parking = root.GetComponent<RandomCarParking> ();
		parking.startSpots = Spots ("StartSpot", null, 3);
		parking.parkingSpots = Spots ("ParkingSpot", null, 3);
		parking.parkingTrigger = Make ("ParkingTarget", null);
		// ParkingArea must be ParkingTarget's first child, since selectParkingSpot moves and
		// activates child 0. The trigger and the four edge colliders stay under it.
		GameObject area = Make ("ParkingArea", parking.parkingTrigger);
		Make ("Picture", area);
		Make ("ParkingTrigger", area, typeof(ParkingTrigger), typeof(Collider));
		Make ("Top", area, typeof(Parking_Top), typeof(Collider));
		Make ("Buttom", area, typeof(Parking_Buttom), typeof(Collider));
		Make ("Left", area, typeof(Parking_Left), typeof(Collider));
		Make ("Right", area, typeof(Parking_Right), typeof(Collider));

		GameObject models = Make ("Models", null);
		// Models is inactive, so the template cars under it are not live and GameObject.Find can't
		// reach them; FillBG gets them through its cars field.
		models.SetActive (false);
		FillBG lot = Make ("ParkedCars", null).AddComponent<FillBG> ();
		lot.cars = new GameObject[] { Make ("Sedan", models, typeof(Collider)), Make ("Van", models, typeof(Collider)) };
		foreach (GameObject model in lot.cars)
			model.tag = "Player";
		lot.emptyArea = Spots ("EmptySpot", null, 5);
		lot.totalCars = 3;
		Make ("Water", null, typeof(Collider)).tag = "water";
		Make ("Wall", null, typeof(Collider));

		GameObject cargo = Make ("Cargo", null);
		root.GetComponent<TrollyManagement> ().objContainer = cargo;
		Make ("TrolleyBed", null, typeof(CountObject), typeof(Collider));
		Make ("Box1", null, typeof(Collider)).tag = "D_obj";
		Make ("Box2", null, typeof(Collider)).tag = "D_obj";
		Make ("Hitch", null, typeof(JointTrolly), typeof(Collider));
		Make ("Trolly", null, typeof(Collider)).tag = "trolly";
	}

	static GameObject Car (string name)
	{
		// Each car needs the Collider for Host to report its contacts, and it carries the Player
		// tag like the template cars.
		GameObject car = Make (name, null, typeof(Rigidbody), typeof(Collider), typeof(CarGameplay));
		car.tag = "Player";
		return car;
	}
}
