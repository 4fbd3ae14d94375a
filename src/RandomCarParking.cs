using UnityEngine;

/// <summary>
/// Places the player's car on a random start spot and the parking area on a random free spot, and
/// keeps every car parked so far where it stopped. The level is won once every spot is filled.
/// </summary>
public class RandomCarParking : MonoBehaviour
{
	// Its first child is the parking area the player must reach next.
	public GameObject parkingTrigger;
	public GameObject startSpots;
	public GameObject parkingSpots;
	bool[] taken;
	int targetSpot;
	GamePlay gamePlay;

	void Start ()
	{
		gamePlay = GetComponent<GamePlay> ();
	}

	void Update ()
	{
		if (GamePlay.ParkingAreaLeft == 0) {
			gamePlay.LeveComplete ();
		}
	}

	public void loadCars ()
	{
		taken = new bool[parkingSpots.transform.childCount];
		GamePlay.ParkingAreaLeft = taken.Length;
		for (int i = 0; i < gamePlay.Players.Length; i++) {
			gamePlay.Players [i].SetActive (i == gamePlay.CarNumber - 1);
		}
		gamePlay.PlayerVehicle = gamePlay.Players [gamePlay.CarNumber - 1];
		selectNewCarSpot ();
		selectParkingSpot ();
	}

	public void updateCarPostionArray ()
	{
		taken [targetSpot] = true;
		Transform spot = parkingSpots.transform.GetChild (targetSpot);
		GameObject parkedCar = Instantiate (gamePlay.PlayerVehicle, spot.position, spot.rotation) as GameObject;
		parkedCar.tag = "Untagged";
		Destroy (parkedCar.GetComponent<CarGameplay> ());
		GamePlay.ParkingAreaLeft--;
	}

	public void selectNewCarSpot ()
	{
		Transform spot = startSpots.transform.GetChild (Random.Range (0, startSpots.transform.childCount));
		gamePlay.PlayerVehicle.transform.position = spot.position;
		gamePlay.PlayerVehicle.transform.rotation = spot.rotation;
		gamePlay.PlayerVehicle.GetComponent<Rigidbody> ().velocity = Vector3.zero;
	}

	public void selectParkingSpot ()
	{
		if (GamePlay.ParkingAreaLeft == 0) {
			return;
		}
		do {
			targetSpot = Random.Range (0, taken.Length);
		} while (taken [targetSpot]);
		Transform spot = parkingSpots.transform.GetChild (targetSpot);
		Transform area = parkingTrigger.transform.GetChild (0);
		area.position = spot.position;
		area.rotation = spot.rotation;
		area.gameObject.SetActive (true);
	}
}
