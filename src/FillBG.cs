/*
 * Fills children of emptyArea with randomly chosen car prefabs at startup. Start sizes newvalue to
 * totalCars, then loadCars draws that many distinct child indices and instantiates one car at
 * each, parented to this object.
 */
using UnityEngine;

public class FillBG : MonoBehaviour
{





	public GameObject[] cars;
	int[] newvalue;
	int nextValue;
	bool _newValue;
	int randomNumber;

	public GameObject emptyArea;

	public int totalCars;

	int[] rotationValue = new int[]{0,180,90,270};
	public bool changeRotation;

	void Start ()
	{
		newvalue = new int[totalCars];
		loadCars ();

	}

	void Update ()
	{



	}

	void loadCars ()
	{

	
		for (int i = 0; i < totalCars; i++) {
		
			_RandomNumber ();

			
			genrateVehicle (randomNumber);
		}


	}

	/// <summary>
	/// Draws a child index and retries recursively while it matches one of the first nextValue
	/// entries of newvalue, then records it, so each accepted index is used once.
	/// </summary>
	void _RandomNumber ()
	{

		randomNumber =Random.Range (0, emptyArea.transform.childCount);

		_newValue = true;
		for (int i = 0; i < nextValue; i++) {
			if (randomNumber == newvalue [i]) {
				_newValue = false;
			}
		}

		if (_newValue) {
			newvalue [nextValue] = randomNumber;
			nextValue++;
		} else {	
			_RandomNumber ();
		}
	}

	public void genrateVehicle (int i)
	{

		GameObject go = Instantiate (cars [Random.Range(0,cars.Length)],emptyArea.transform.GetChild (i).transform.position,emptyArea.transform.GetChild (i).transform.rotation)as GameObject;
		go.transform.parent = transform;
		Quaternion target = Quaternion.identity;
		Debug.Log (rotationValue.Length);
			if (!changeRotation) {
			// Integer Random.Range excludes the upper bound, so this picks 0 or 180 degrees and
			// the other branch picks 90 or 270.
			target.eulerAngles = new Vector3 (0, rotationValue [Random.Range (0,2)], 0);
			} else {
			target.eulerAngles = new Vector3 (0, rotationValue [Random.Range (2,4)], 0);
			}
		go.transform.eulerAngles = target.eulerAngles;
		go.tag = "Untagged";



	}

}
