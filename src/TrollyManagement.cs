using UnityEngine;

/// <summary>
/// Keeps the trolley's cargo count and the arrow's offset above each car.
/// </summary>
public class TrollyManagement : MonoBehaviour
{
	public Vector3[][] arrowDistance;
	public GameObject objContainer;
	public int totalObjectsLeft;
	GamePlay gamePlay;

	public void Start ()
	{
		gamePlay = GetComponent<GamePlay> ();
		arrowDistance = new Vector3[][] {
			new Vector3[] { new Vector3 (0, 3, 0) },
			new Vector3[] { new Vector3 (0, 3.5f, 0) },
			new Vector3[] { new Vector3 (0, 4, 0) }
		};
	}

	public void updateGameStatus ()
	{
		gamePlay.updateStatus ();
	}

	public void CheckTarget ()
	{
		if (totalObjectsLeft <= 0) {
			gamePlay.levelFailed ();
		}
	}
}
