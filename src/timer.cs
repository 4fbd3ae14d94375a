using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the level's time down on its Text while play is live, and offers more time once at 0.
/// </summary>
public class timer : MonoBehaviour
{
	public static float timeLeft;
	GamePlay gamePlay;

	void Start ()
	{
		gamePlay = FindObjectOfType (typeof(GamePlay)) as GamePlay;
	}

	void Update ()
	{
		if (!GamePlay.GameStart || timeLeft <= 0) {
			return;
		}
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0) {
			timeLeft = 0;
			gamePlay.getMoreTimePanel ();
		}
		GetComponent<Text> ().text = (int)timeLeft + "";
	}
}
