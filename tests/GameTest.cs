using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from a reset stand-in engine with the example's scenes, and plays through the
// example's typed commands as a player would.
public abstract class GameTest
{
	protected GameTest ()
	{
		Host.Reset ();
		Scenes.Register ();
		StoreBilling.AnswerPaid (false);
	}

	protected static void Do (params string[] commands)
	{
		foreach (string command in commands)
			Program.Command (command);
	}

	protected static string Text (string name)
	{
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	protected static bool Shown (string name)
	{
		return GameObject.Find (name) != null;
	}

	protected static int Coins { get { return PlayerPrefs.GetInt ("Coin"); } }

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static int Logged (string line)
	{
		return Host.Log.Count (l => l == line);
	}

	// From the main menu through vehicle select into Level1 with car 1, until play has started.
	protected static void StartLevel (int coins = 0)
	{
		Do ("load MainMenu");
		PlayerPrefs.SetInt ("Coin", coins);
		Do ("click MainMenuBttn_Click.play", "click CarSelection.Drive_bttn", "wait 5");
	}

	protected static void Park ()
	{
		Do ("enter Car1 ParkingTrigger", "speed Car1 0", "wait 3");
	}

	// Fills the level's three spots; each new target must be a spot not yet filled.
	protected static void ParkAll ()
	{
		Transform area = GameObject.Find ("ParkingArea").transform;
		Vector3[] targets = new Vector3[3];
		for (int i = 0; i < 3; i++) {
			targets [i] = area.position;
			Park ();
		}
		Assert.Equal (3, targets.Distinct ().Count ());
	}
}
